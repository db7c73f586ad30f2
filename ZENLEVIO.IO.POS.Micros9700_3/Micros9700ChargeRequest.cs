/*
 * Reads a charge request from an ISL message's application data by fixed positions, parsing each
 * typed value on every property read rather than once. The first three fields are read without a
 * length check, while the check, session and revenue-center fields are optional and yield null
 * when absent or empty. All V2 totals and employee fields return null, so only SubTransactionType
 * and StoreCenterNumber carry V2 data. CreateResponse pairs the request with a
 * Micros9700ChargeResponse built from the same raw message.
 */
using System;
using System.Xml.Serialization;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// Encapsulates a Micros 3700 Outlet Charge request
    /// </summary>
    public class Micros9700ChargeRequest : IMicrosChargeRequest
    {
        /// <summary>
        /// Positions within ApplicationData as the POS sends them, starting with the request header
        /// at 0.
        /// </summary>
        public const int RequestTypeIdx = 0;
        public const int NodeIdRfidIdx = 1;
        public const int AmountIdx = 2;
        public const int CheckNumberIdx = 3;
        public const int SessionIdIdx = 4;
        public const int VoucherNumberIdx = 5;
        public const int RevCtrIdx = 6;

        ISLMessage m;

        public ISLMessage RawMessage
        {
            get { return m; }
        }

        public Micros9700ChargeRequest(ISLMessage msg)
        {
            if (msg == null)
                throw new ArgumentNullException("msg");

            // The message is flagged as sanitized as it stands; no SanitizedVersion is built,
            // unlike for batch transfer requests.
            msg.IsSanitized = true;
            m = msg;
        }


        public int TerminalNumber
        {
            get
            {
                // Taken from the message header's workstation number, not from the application
                // data.
                return m.POSUWSNumber;
            }
        }

        public decimal Amount
        {
            get
            {
                // Parsed on each read with the POS's period decimal, whatever the machine's culture;
                // a missing or non-numeric amount field throws rather than yielding zero.
                return decimal.Parse(m.ApplicationData[AmountIdx], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public string AccountNumber
        {
            get
            {
                // The field may hold a prefix and the account separated by a comma, so "7,12345"
                // gives "12345". A comma at position 0 is not treated as a separator, so ",12345"
                // comes back whole, as does a value with no comma.
                string s = m.ApplicationData[NodeIdRfidIdx];
                int j = s.IndexOf(',');
                if (j > 0)
                    return s.Substring(j + 1);
                else
                    return s;
            }
        }

        public int? CheckNumber
        {
            get
            {
                // Fields past the end of a short message read as null instead of throwing; a value
                // that is present but not numeric makes Convert.ToInt32 throw FormatException.
                if (m.ApplicationData.Length > CheckNumberIdx)
                {
                    string s = m.ApplicationData[CheckNumberIdx];
                    if (!String.IsNullOrEmpty(s))
                        return Convert.ToInt32(s);
                }
                return null;
            }
        }

        public int? SessionId
        {
            get
            {
                if (m.ApplicationData.Length > SessionIdIdx)
                {
                    string s = m.ApplicationData[SessionIdIdx];
                    if (!String.IsNullOrEmpty(s))
                        return Convert.ToInt32(s);
                }
                return null;
            }
        }

        public int? StoreCenterNumber
        {
            get
            {
                // Reads the revenue center field, with the same length and empty checks as
                // CheckNumber.
                if (m.ApplicationData.Length > RevCtrIdx)
                {
                    string s = m.ApplicationData[RevCtrIdx];
                    if (!String.IsNullOrEmpty(s))
                        return Convert.ToInt32(s);
                }
                return null;
            }
        }

        public string SelectionFieldInfo
        {
            // Fields this message format does not carry are reported as null.
            get { return null; }
        }
        public int? SelectionFieldNumber
        {
            get { return null; }
        }
        public int? TransactionEmployeeNumber
        {
            get { return null; }
        }
        public int? CheckEmployeeNumber
        {
            get { return null; }
        }
        public int? ShiftNumber
        {
            get { return null; }
        }

        public int? TransactionNumber
        {
            get { return null; }
        }
        public int? GuestCount
        {
            get { return null; }
        }
        public string CurrentPaymentId
        {
            get { return null; }
        }
        public decimal? Sales1Total
        {
            get { return null; }
        }
        public decimal? Sales2Total
        {
            get { return null; }
        }
        public decimal? Sales3Total
        {
            get { return null; }
        }
        public decimal? Sales4Total
        {
            get { return null; }
        }
        public decimal? DiscountTotal
        {
            get { return null; }
        }
        public decimal? ServiceCharge1Total
        {
            get { return null; }
        }
        public decimal? ServiceCharge2Total
        {
            get { return null; }
        }
        public decimal? Tax1Total
        {
            get { return null; }
        }
        public decimal? Tax2Total
        {
            get { return null; }
        }
        public decimal? Tax3Total
        {
            get { return null; }
        }
        public decimal? Tax4Total
        {
            get { return null; }
        }
        public decimal? PreviousPaymentTotal
        {
            get { return null; }
        }

        public string SubTransactionType
        {
            get
            {
                // Returns everything after the header's first three characters, so "ABCDEF" gives
                // "DEF"; a header shorter than three characters throws.
                return m.ApplicationData[RequestTypeIdx].Substring(3);
            }
        }

        public IMicrosChargeResponse CreateResponse()
        {
            // Each call builds a new response that creates its own reply from this request's raw
            // message.
            return new Micros9700ChargeResponse(this);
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
