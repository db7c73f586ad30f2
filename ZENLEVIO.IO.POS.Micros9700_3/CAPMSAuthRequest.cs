/*
 * Wraps a CA-PMS card authorization message and builds its reply. The request first checks the
 * message, then attaches to it a copy whose track 2 and card number fields are masked through
 * CAPMSUtil. Its getters read each field from the unmasked original by fixed position, giving null
 * where the array is too short. The response is created from a request and takes its reply message
 * and header. BuildRawMessage fills four reply fields from the response's properties, so those
 * must be set before it is called.
 */
using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// CA-PMS credit card authorization request (CA_REQ). Its fields sit at the positions that
	/// <see cref="CAPMSBatchTransferRequest"/> documents for the same fields.
	/// </summary>
	public class CAPMSAuthRequest : IMicrosRequest
	{
		/// <summary>
		/// Positions in ApplicationData; indexes 8 and 10 each hold one four-character MMYY value,
		/// which MonthYearPart splits into month and year.
		/// </summary>
		const int HeaderIdx = 0;
		const int MerchantIdIdx = 1;
		const int EntryModeIdx = 4;
		const int Track2Idx = 5;
		const int CardNumberIdx = 7;
		const int ExpMonthIdx = 8;
		const int IssueNumberIdx = 9;
		const int StartMonthIdx = 10;
		const int AmountIdx = 11;
		const int TransDateIdx = 13;
		const int TransTimeIdx = 14;
		const int CheckNumberIdx = 24;

		ISLMessage m;

		public CAPMSAuthRequest(ISLMessage msg)
		{
			if (msg == null)
				throw new ArgumentNullException("msg");
			m = msg;

			// Only the header is required; every later field may be absent, which Field and the
			// masking below allow for.
			if (msg.ApplicationData == null || msg.ApplicationData.Length < 1)
				throw new InvalidOperationException("Too few parameters for CA_REQ message");

			// A copy with masked track and card data is kept for logging, as the batch transfer does.
			var sanitized = msg.CreateReply(true);
			// Cloned so the masking changes only the logged copy, while the getters still read the
			// unmasked array in msg.
			var applData = (string[])msg.ApplicationData.Clone();
			if (applData.Length > Track2Idx)
				applData[Track2Idx] = CAPMSUtil.SanitizeTrackData(applData[Track2Idx]);
			if (applData.Length > CardNumberIdx)
				applData[CardNumberIdx] = CAPMSUtil.SanitizeCardNumber(applData[CardNumberIdx]);
			sanitized.ApplicationData = applData;
			msg.SanitizedVersion = sanitized;
		}

		string Field(int idx)
		{
			// A short array yields null instead of an index exception; a message with 6 fields
			// gives null for CheckNumber.
			return m.ApplicationData.Length > idx ? m.ApplicationData[idx] : null;
		}

		// MMYY field: month first, then year; "0000" or any other length means absent.
		string MonthYearPart(int idx, int start)
		{
			string v = Field(idx);
			if (String.IsNullOrEmpty(v) || v.Length != 4 || v == "0000")
				return null;
			// For "0926", start 0 gives "09" and start 2 gives "26".
			return v.Substring(start, 2);
		}

		public ISLMessage RawMessage
		{
			get { return m; }
		}

		public MicrosMessageType MessageType
		{
			get { return MicrosMessageType.CreditAuth; }
		}

		public string MerchantId
		{
			get { return Field(MerchantIdIdx); }
		}

		public CardEntryMode EntryMode
		{
			// A missing field converts to 0, while non-numeric text throws FormatException.
			get { return (CardEntryMode)Convert.ToInt32(Field(EntryModeIdx)); }
		}

		public string Track2
		{
			get { return Field(Track2Idx); }
		}

		public string CardNumber
		{
			get { return Field(CardNumberIdx); }
		}

		public string ExpMonth
		{
			get { return MonthYearPart(ExpMonthIdx, 0); }
		}

		public string ExpYear
		{
			get { return MonthYearPart(ExpMonthIdx, 2); }
		}

		public string IssueNumber
		{
			get { return Field(IssueNumberIdx); }
		}

		public string StartMonth
		{
			get { return MonthYearPart(StartMonthIdx, 0); }
		}

		public string StartYear
		{
			get { return MonthYearPart(StartMonthIdx, 2); }
		}

		/// <summary>
		/// The amount to authorize, in cents.
		/// </summary>
		public string Amount
		{
			get { return Field(AmountIdx); }
		}

		public string TransDate
		{
			get { return Field(TransDateIdx); }
		}

		public string TransTime
		{
			get { return Field(TransTimeIdx); }
		}

		public string CheckNumber
		{
			get { return Field(CheckNumberIdx); }
		}
	}

	/// <summary>
	/// CA-PMS credit card authorization response (CA_RSP).
	/// </summary>
	public class CAPMSAuthResponse : IMicrosResponse
	{
		const int Reply_HeaderIdx = 0;
		const int Reply_AuthStatusIdx = 1;
		const int Reply_ApprovalCodeIdx = 2;
		const int Reply_MessageIdx = 3;
		const int Reply_Count = 4;

		ISLMessage m;
		string _origHeader;
		CAPMSAuthRequest _origRequest;

		public CAPMSAuthResponse(CAPMSAuthRequest origRequest)
		{
			_origRequest = origRequest;
			m = origRequest.RawMessage.CreateReply(true);
			_origHeader = origRequest.RawMessage.ApplicationData[0];
		}

		public CardAuthStatus AuthStatus { get; set; }

		public string ApprovalCode { get; set; }

		public string Message { get; set; }

		public ISLMessage BuildRawMessage(PosServerConfig config)
		{
			var applicationData = new string[Reply_Count];
			// "CA_REQ" becomes "CA_RSP", and the status goes out as its integer value.
			applicationData[Reply_HeaderIdx] = _origHeader.Replace("_REQ", "_RSP");
			applicationData[Reply_AuthStatusIdx] = ((int)AuthStatus).ToString();
			applicationData[Reply_ApprovalCodeIdx] = ApprovalCode;
			applicationData[Reply_MessageIdx] = Message;
			// Each call builds a fresh array on the same reply message, replacing what an earlier
			// call put there.
			m.ApplicationData = applicationData;
			return m;
		}

		public MicrosMessageType MessageType
		{
			get { return _origRequest.MessageType; }
		}
	}
}
