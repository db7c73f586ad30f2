/*
 * Charge reply whose settable fields hold the approval outcome, the offline and partial-approval
 * flags, discount eligibility, a message, the approved amount, the account balance, a session id
 * and selection fields; being an IMicrosResponse, it also builds its own ISLMessage from a
 * PosServerConfig.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public interface IMicrosChargeResponse : IMicrosResponse
    {
        bool IsAcknowledgement
        {
            get;
            set;
        }
        bool Approved
        {
            get;
            set;
        }
        bool IsOffline
        {
            get;
            set;
        }
        bool QualifiesForDiscount
        {
            get;
            set;
        }
        string Message
        {
            get;
            set;
        }
        bool PartialApproval
        {
            get;
            set;
        }
        decimal ApprovedAmount
        {
            get;
            set;
        }
        decimal AccountBalance
        {
            get;
            set;
        }
        int SessionId
        {
            get;
            set;
        }
        string[] SelectionFields
        {
            get;
            set;
        }
    }
}
