using System;
using System.Linq;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Request to send transaction information from the POS to the B/D server. This transaction 
	/// information can be used by the B/D server for responding to loyalty card transaction requests 
	/// or for proper record keeping. No action is taken by the B/D server other than to store the information.
	/// </summary>
	public class CAPMSBatchTransferRequest : IMicrosRequest
	{
		const int HeaderIdx = 0;
		const int MerchantIdIdx = 1;
		const int RevCtrTypeIdx = 2;
		const int TransTypeIdx = 3;
		const int EntryModeIdx = 4;
		const int Track2Idx = 5;
		const int Track1NameIdx = 6;
		const int CardNumberIdx = 7;
		const int ExpMonthIdx = 8;

        static readonly int IssueNumberIdx;
        static readonly int StartMonthIdx;
        static readonly int TotalAmountIdx;
        static readonly int TipAmountIdx;
        static readonly int TransDateIdx;
        static readonly int TransTimeIdx;
        static readonly int AuthStatusIdx;
        static readonly int Auth1StatusIdx;
        static readonly int Auth1ApprovalCodeIdx;
        static readonly int Auth1OrigAmountIdx;
        static readonly int Auth1UnknownIdx;
        static readonly int Auth0StatusIdx;
        static readonly int Auth0ApprovalCodeIdx;
        static readonly int Auth0OrigAmountIdx;
        static readonly int Auth0UnknownIdx;
        static readonly int CheckNumberIdx;
        static readonly int EmployeeNumberIdx;
        static readonly int RevenueCenterIdx;

        /// <summary>
        /// Indices after ExpMonthIdx are numbered in declaration order, starting at 9; reordering
        /// these lines changes the field layout that is read.
        /// </summary>
        static CAPMSBatchTransferRequest()
        {
            int idx = ExpMonthIdx + 1;
            IssueNumberIdx = idx++;
            StartMonthIdx = idx++;
            TotalAmountIdx = idx++;
            TipAmountIdx = idx++;
            TransDateIdx = idx++;
            TransTimeIdx = idx++;
            AuthStatusIdx = idx++;
            Auth1StatusIdx = idx++;
            Auth1ApprovalCodeIdx = idx++;
            Auth1OrigAmountIdx = idx++;
            Auth1UnknownIdx = idx++;
            Auth0StatusIdx = idx++;
            Auth0ApprovalCodeIdx = idx++;
            Auth0OrigAmountIdx = idx++;
            Auth0UnknownIdx = idx++;
            CheckNumberIdx = idx++;
            EmployeeNumberIdx = idx++;
            RevenueCenterIdx = idx++;
        }

        ISLMessage m;

        public CAPMSBatchTransferRequest(ISLMessage msg)
        {
            if (msg == null)
                throw new ArgumentNullException("msg");
            m = msg;

            // Fields 5 and 7 are read below, so at least eight fields are required.
            if (msg.ApplicationData == null || msg.ApplicationData.Length < 8)
            {
                throw new InvalidOperationException("Too few parameters for BX_REQ message");
            }

            // A copy with masked track and card data is built for logging, while the raw message
            // keeps the original values for processing.
            var sanitized = msg.CreateReply(true);
            var applData = (string[])msg.ApplicationData.Clone();
            applData[Track2Idx] = CAPMSUtil.SanitizeTrackData(applData[Track2Idx]);
            applData[CardNumberIdx] = CAPMSUtil.SanitizeCardNumber(applData[CardNumberIdx]);
            sanitized.ApplicationData = applData;

            // store 'msg' as msg.SanitizedVersion. This will be used by PosServerBase when  
            // it logs the message.
            msg.SanitizedVersion = sanitized;
        }

        /// <summary>
        /// Access the encapsulated raw message
        /// </summary>
        public ISLMessage RawMessage
        {
            get { return m; }
        }

        /// <summary>
        /// For batch management requests, returns the "type" of admin request
        /// </summary>
        public MicrosMessageType MessageType
        {
            get { return MicrosMessageType.BatchTransfer; }
        }

        /// <summary>
        /// MerchantId 	X(4)
        /// </summary>
        public string MerchantId
        {
            get
            {
                return m.ApplicationData[MerchantIdIdx];
            }
        }

        /// <summary>
        /// RevenueCenterType 	X(1) 	Revenue center type assigned to this transaction
        /// </summary>
        public string RevenueCenterType
        {
            get
            {
                return m.ApplicationData[RevCtrTypeIdx];
            }
        }

        /// <summary>
        /// TransactionType 	X(1) 	1=Sale 2=Refund
        /// </summary>
        public BatchTransType TransactionType
        {
            get { return (BatchTransType)Convert.ToInt32(m.ApplicationData[TransTypeIdx]); }
        }

        /// <summary>
        /// WorkflowEntryMode 	X(1) 	1=Swiped 2=Swiped with Name 3=Manual 4=Manual Extended
        /// </summary>
        public CardEntryMode EntryMode
        {
            get { return (CardEntryMode)Convert.ToInt32(m.ApplicationData[EntryModeIdx]); }
        }

        /// <summary>
        /// Account Number read from Track2 Idx, or CardNumber if not present
        /// </summary>
        /// <returns></returns>
        public string GetAccountNumber()
        {
            // A manually entered card number takes priority over track 2 data.
            if (!String.IsNullOrEmpty(CardNumber))
                return CardNumber;
            var track2 = Track2;
            // Returns the empty or null track value as it is.
            if (String.IsNullOrEmpty(track2))
                return track2;
            // Digits before '=', with an optional leading ';', e.g. ";4111222233334444=2512..."
            // gives "4111222233334444".
            var m = Regex.Match(track2, @";?(\d+)=");
            if (m.Success)
                return m.Groups[1].Value;
            return null;
        }

        /// <summary>
        /// Track2 	X(300) 	Track 2 information read from the credit card. This information is passed to PellaRen for processing.
        /// Note: Maximum length of a card’s track 2 is 300 characters.
        /// </summary>
        [XmlIgnore]
        public string Track2
        {
            get { return m.ApplicationData[Track2Idx]; }
        }

        /// <summary>
        /// Track1Name 	X(30) 	Track 1 information read from the credit card. This information is passed to PellaRen for processing.
        /// Note: Maximum length of a card’s track 1 is 30 characters.
        /// </summary>
        public string Track1Name
        {
            get { return m.ApplicationData[Track1NameIdx]; }
        }

        /// <summary>
        /// CardNumber 	X(20) 	Only present when the Entry Mode is NOT swiped. Manually entered Credit Card Number for processing.
        /// </summary>
        public string CardNumber
        {
            get { return m.ApplicationData[CardNumberIdx]; }
        }

        /// <summary>
        /// ExpMonth 	X(2) 	Only present when the Entry Mode is NOT swiped. Manually entered Expiration month for processing.
        /// </summary>
        public string ExpMonth
        {
            // The field is four digits: month first, then year, e.g. "0925" gives month "09".
            // "0000" or any other length means absent.
            get { string v = m.ApplicationData[ExpMonthIdx];
                if (String.IsNullOrEmpty(v)) return null;
                else if (v.Length != 4 || v == "0000") return null;
                return v.Substring(0, 2);
            }
        }

        /// <summary>
        /// ExpYear 	X(2) 	Only present when the Entry Mode is NOT swiped. Manually entered Expiration year for processing.
        /// </summary>
        public string ExpYear
        {
            // Year taken from the same four-character field, e.g. "0925" gives "25".
            get { string v = m.ApplicationData[ExpMonthIdx];
                if (String.IsNullOrEmpty(v)) return null;
                else if (v.Length != 4 || v == "0000") return null;
                return v.Substring(2, 2);
            }
        }

        /// <summary>
        /// IssueNumber 	X(2) 	Optional Issue number manually entered for processing
        /// </summary>
        public string IssueNumber
        {
            get
            {
                // Always at least 9 after the static constructor, so this check never returns
                // null; a message too short for the index throws instead.
                if (IssueNumberIdx <= 0)
                    return null;
                return m.ApplicationData[IssueNumberIdx];
            }
        }

        /// <summary>
        /// StartMonth 	X(2) 	Optional start month manually entered for processing
        /// </summary>
        public string StartMonth
        {
            get
            {
                if (StartMonthIdx <= 0)
                    return null;
                // Same four-digit layout as the expiry: month first, then year.
                string v = m.ApplicationData[StartMonthIdx];
                if (String.IsNullOrEmpty(v)) return null;
                else if (v.Length != 4 || v == "0000") return null;
                return v.Substring(0, 2);
            }
        }

        /// <summary>
        /// StartYear 	X(2) 	Optional start year manually entered for processing
        /// </summary>
        public string StartYear
        {
            get
            {
                if (StartMonthIdx <= 0)
                    return null;
                string v = m.ApplicationData[StartMonthIdx];
                if (String.IsNullOrEmpty(v)) return null;
                else if (v.Length != 4 || v == "0000") return null;
                return v.Substring(2, 2);
            }
        }

        /// <summary>
        /// TotalAmount 	X(12) 	The total transaction amount, including tip amount of the transaction. All amounts are in cents.
        /// </summary>
        public string TotalAmount
        {
            get
            {
                if (TotalAmountIdx <= 0)
                    return null;
                return m.ApplicationData[TotalAmountIdx];
            }
        }

        /// <summary>
        /// TipAmount 	X(12) 	The tip amount of the transaction. All amounts are in cents.
        /// </summary>
        public string TipAmount
        {
            get
            {
                if (TipAmountIdx <= 0)
                    return null;
                return m.ApplicationData[TipAmountIdx];
            }
        }

        /// <summary>
        /// TransDate 	X(10) 	Date of the transaction at the duration of the batch
        /// </summary>
        public string TransDate
        {
            get
            {
                if (TransDateIdx <= 0)
                    return null;
                return m.ApplicationData[TransDateIdx];
            }
        }

        /// <summary>
        /// TransTime 	X(8) 	Time of the transaction at the duration of the batch
        /// </summary>
        public string TransTime
        {
            get
            {
                if (TransTimeIdx <= 0)
                    return null;
                return m.ApplicationData[TransTimeIdx];
            }
        }

        /// <summary>
        /// AuthStatus 	X(1) 	A string representing the status of the authorization. Valid values are:
        ///	1 – Approved
        ///	2 – Declined
        ///	3 - ManualRequired
        /// </summary>
        public string AuthStatus
        {
            get
            {
                if (AuthStatusIdx <= 0)
                    return null;
                return m.ApplicationData[AuthStatusIdx];
            }
        }

        /// <summary>
        /// Auth1Status 	X(1) 	First authorization status
        /// </summary>
        public string Auth1Status
        {
            get
            {
                if (Auth1StatusIdx <= 0)
                    return null;
                return m.ApplicationData[Auth1StatusIdx];
            }
        }

        /// <summary>
        /// Auth1ApprovalCode 	X(7) 	The Approval Code received during the first authorization call to PellaRen Channel
        /// </summary>
        public string Auth1ApprovalCode
        {
            get
            {
                if (Auth1ApprovalCodeIdx <= 0)
                    return null;
                return m.ApplicationData[Auth1ApprovalCodeIdx];
            }
        }

        /// <summary>
        /// Auth1OrigAmount 	X(12) 	The Original amount of the first authorization. Sometimes a transaction will result in two authorizations. 
        /// In these cases the Auth1OrigAmount will contain the first authorization amount 
        /// and the Auth1ApprovedAmount will contain the second and approved authorization amount. All amounts are in cents.
        /// </summary>
        public string Auth1OrigAmount
        {
            get
            {
                if (Auth1OrigAmountIdx <= 0)
                    return null;
                return m.ApplicationData[Auth1OrigAmountIdx];
            }
        }

        /// <summary>
        /// Auth1Unknown 	X(6) 	(not used)
        /// </summary>
        public string Auth1Unknown
        {
            get
            {
                if (Auth1UnknownIdx <= 0)
                    return null;
                return m.ApplicationData[Auth1UnknownIdx];
            }
        }

        /// <summary>
        /// Auth0Status 	X(1) 	Value of 2nd Approval Code (if any). Second authorization status
        /// </summary>
        public string Auth0Status
        {
            get
            {
                if (Auth0StatusIdx <= 0)
                    return null;
                return m.ApplicationData[Auth0StatusIdx];
            }
        }

        /// <summary>
        /// Auth0ApprovalCode 	X(7) 	The Approval Code received during the second authorization call to PellaRen Channel
        /// </summary>
        public string Auth0ApprovalCode
        {
            get
            {
                if (Auth0ApprovalCodeIdx <= 0)
                    return null;
                return m.ApplicationData[Auth0ApprovalCodeIdx];
            }
        }

        /// <summary>
        /// Auth0OrigAmount 	X(12) 	The Original amount of the second authorization. Sometimes a transaction will result in two authorizations. In these cases the Auth0OrigAmount will contain 
        /// the first authorization amount and the ApprovedAmount will contain the second and approved authorization amount. All amounts are in cents.
        /// </summary>
        public string Auth0OrigAmount
        {
            get
            {
                if (Auth0OrigAmountIdx <= 0)
                    return null;
                return m.ApplicationData[Auth0OrigAmountIdx];
            }
        }

        /// <summary>
        /// Auth0Unknown 	X(6) 	(not used)
        /// </summary>
        public string Auth0Unknown
        {
            get
            {
                if (Auth0UnknownIdx <= 0)
                    return null;
                return m.ApplicationData[Auth0UnknownIdx];
            }
        }

        /// <summary>
        /// CheckNumber 	X(8) 	New POS variable 
        /// </summary>
        public string CheckNumber
        {
            get
            {
                if (CheckNumberIdx <= 0)
                    return null;
                return m.ApplicationData[CheckNumberIdx];
            }
        }

        /// <summary>
        /// EmployeeNumber 	X(8) 	New POS variable
        /// </summary>
        public string EmployeeNumber
        {
            get
            {
                if (EmployeeNumberIdx <= 0)
                    return null;
                return m.ApplicationData[EmployeeNumberIdx];
            }
        }

        /// <summary>
        /// RevenueCenter 	X(8) 	New POS variable
        /// </summary>
        public string RevenueCenter
        {
            get
            {
                if (RevenueCenterIdx <= 0)
                    return null;
                return m.ApplicationData[RevenueCenterIdx];
            }
        }
    }
}
