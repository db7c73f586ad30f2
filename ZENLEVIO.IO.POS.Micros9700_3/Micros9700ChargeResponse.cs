/*
 * Carries the outcome of a charge request as settable properties and turns it into the POS reply.
 * The constructor derives a reply from the request's raw message and keeps its header.
 * BuildRawMessage then writes either a two-field acknowledgement or a six-field reply into that
 * message and returns it. Calling BuildRawMessage again overwrites the previous application data.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// Encapsulates a Micros 3700 Outlet Charge response
    /// </summary>
    public class Micros9700ChargeResponse : IMicrosChargeResponse
    {
        /// <summary>
        /// Reply layout: header, approval text, balance, message, discount flag, session id.
        /// Reply_Count must equal the last index plus one.
        /// </summary>
        public const int Reply_HeaderIdx = 0;
        public const int Reply_ApprovalIdx = 1;
        public const int Reply_AccountBalanceIdx = 2;
        public const int Reply_MessageIdx = 3;
        public const int Reply_DiscountIdx = 4;
        public const int Reply_SessionIdIdx = 5;
        public const int Reply_Count = 6;

        ISLMessage m;
        string _origHeader;
        Micros9700ChargeRequest _origRequest;
        bool _isAcknowledgement;
        bool _approved;
        bool _qualifiesForDiscount;
        string _message;
        bool _partialApproval;
        decimal _approvedAmount;
        decimal _accountBalance;
        int _sessionId;
        bool _offline;

        public Micros9700ChargeResponse(Micros9700ChargeRequest origRequest)
        {
            _origRequest = origRequest;
            m = origRequest.RawMessage.CreateReply(true);
            // The request header is echoed unchanged in both reply forms.
            _origHeader = origRequest.RawMessage.ApplicationData[0];
        }

        public bool IsAcknowledgement
        {
            get { return _isAcknowledgement; }
            set { _isAcknowledgement = value; }
        }

        public bool Approved
        {
            get { return _approved; }
            set { _approved = value; }
        }

        public bool QualifiesForDiscount
        {
            get { return _qualifiesForDiscount; }
            set { _qualifiesForDiscount = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public bool PartialApproval
        {
            get { return _partialApproval; }
            set { _partialApproval = value; }
        }

        public decimal ApprovedAmount
        {
            get { return _approvedAmount; }
            set { _approvedAmount = value; }
        }

        public decimal AccountBalance
        {
            get { return _accountBalance; }
            set { _accountBalance = value; }
        }

        public int SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public bool IsOffline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        public string[] SelectionFields
        {
            // Each read returns a new array of eight nulls, and assignments are discarded.
            get { return new string[8]; }
            set { }
        }

        public ISLMessage BuildRawMessage(PosServerConfig config)
        {
            // An acknowledgement carries only the header and "ACK"; every other property is
            // ignored.
            if (IsAcknowledgement)
            {
                m.ApplicationData = new string[] {
                    _origHeader, 
                    "ACK"
                };
                return m;
            }
            else
            {
                var applicationData = new string[Reply_Count];

                applicationData[Reply_HeaderIdx] = _origHeader;

                // Only an approved, non-partial charge is answered "APPROVED"; any other
                // combination sends "DECLINED".
                if (Approved)
                {
                    if (PartialApproval)
                        applicationData[Reply_ApprovalIdx] = "DECLINED";
                    else
                        applicationData[Reply_ApprovalIdx] = "APPROVED";
                }
                else
                {
                    applicationData[Reply_ApprovalIdx] = "DECLINED";
                }

                // Two decimals in the current culture's format, so 12.5 becomes "12.50".
                applicationData[Reply_AccountBalanceIdx] = AccountBalance.ToString("F2");
                // A null message is replaced by a fixed default text.
                applicationData[Reply_MessageIdx] = Message ?? "Call Pellaren";
                // Written as "True" or "False".
                applicationData[Reply_DiscountIdx] = QualifiesForDiscount.ToString();
                // Zero unless the handler set a session id.
                applicationData[Reply_SessionIdIdx] = SessionId.ToString();

                m.ApplicationData = applicationData;
                return m;
            }
        }

        /// <summary>
        /// For batch management requests, returns the "type" of admin request
        /// </summary>
        public MicrosMessageType MessageType
        {
            get
            {
                return MicrosMessageType.OutletCharge;
            }
        }
    }
}
