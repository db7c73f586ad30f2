/*
 * Defines what a charge request offers its handler: the terminal, amount and account to charge,
 * optional check and session identifiers, and a set of V2 fields describing the check's employees,
 * counts and totals. Nullable members let an implementation report a field the message didn't
 * carry as null rather than zero. CreateResponse ties each request to the response type that can
 * build its reply.
 */
using System.Xml.Serialization;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// Base interface for Charge (Redeem) requests
    /// </summary>
    public interface IMicrosChargeRequest : IMicrosRequest
    {
        int TerminalNumber
        {
            get;
        }
        decimal Amount
        {
            get;
        }
        string AccountNumber
        {
            get;
        }
        /// <summary>
        /// Null when the message has no such field; Micros9700ChargeRequest also returns null when
        /// the field is present but empty.
        /// </summary>
        int? CheckNumber
        {
            get;
        }
        int? SessionId
        {
            get;
        }

        // V2 fields
        string SubTransactionType
        {
            get;
        }
        string SelectionFieldInfo
        {
            get;
        }
        int? SelectionFieldNumber
        {
            get;
        }
        int? TransactionEmployeeNumber
        {
            get;
        }
        int? CheckEmployeeNumber
        {
            get;
        }
        int? StoreCenterNumber
        {
            get;
        }
        int? ShiftNumber
        {
            get;
        }
        int? TransactionNumber
        {
            get;
        }
        int? GuestCount
        {
            get;
        }
        string CurrentPaymentId
        {
            get;
        }
        /// <summary>
        /// Micros9700ChargeRequest returns null for every total from here down, so handlers must
        /// cope with all of them missing.
        /// </summary>
        decimal? Sales1Total
        {
            get;
        }
        decimal? Sales2Total
        {
            get;
        }
        decimal? Sales3Total
        {
            get;
        }
        decimal? Sales4Total
        {
            get;
        }
        decimal? DiscountTotal
        {
            get;
        }
        decimal? ServiceCharge1Total
        {
            get;
        }
        decimal? ServiceCharge2Total
        {
            get;
        }
        decimal? Tax1Total
        {
            get;
        }
        decimal? Tax2Total
        {
            get;
        }
        decimal? Tax3Total
        {
            get;
        }
        decimal? Tax4Total
        {
            get;
        }
        decimal? PreviousPaymentTotal
        {
            get;
        }

        /// <summary>
        /// Create a reply message encapsulating a server response to this request
        /// </summary>
        /// <returns></returns>
        IMicrosChargeResponse CreateResponse();
    }
}
