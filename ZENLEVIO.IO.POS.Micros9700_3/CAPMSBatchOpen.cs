/*
 * Wraps an incoming batch-open message as a typed request and builds its reply. The request
 * constructor requires at least one application-data field, the header, and marks the message
 * sanitized. The response reuses that header with "_REQ" swapped for "_RSP" and fills a five-slot
 * reply.
 */
using System;
using System.Security.Cryptography;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	#region Messages
	public class CAPMSBatchOpenRequest : IMicrosRequest
	{
		ISLMessage m;

		public CAPMSBatchOpenRequest(ISLMessage msg)
		{
			if (msg == null)
				throw new ArgumentNullException("msg");
			this.m = msg;

			// Index 0 must exist because the response constructor reads it as the header.
			if (msg.ApplicationData == null || msg.ApplicationData.Length < 1)
                throw new InvalidOperationException("Too few parameters for BO_REQ message");

			m.IsSanitized = true;
		}

		#region IMicrosRequest Members
		public ISLMessage RawMessage
		{ get { return m; } }

		public MicrosMessageType MessageType
		{ get { return MicrosMessageType.BatchOpen; } }
		#endregion
	}

	public class CAPMSBatchOpenResponse : IMicrosResponse
	{
		ISLMessage m;
		string _origHeader;
		CAPMSBatchOpenRequest _origRequest;

		public CAPMSBatchOpenResponse(CAPMSBatchOpenRequest origRequest)
		{
			_origRequest = origRequest;
			m = origRequest.RawMessage.CreateReply(true);
			_origHeader = origRequest.RawMessage.ApplicationData[0];
		}

		const int Reply_HeaderIdx	= 0;
		const int Reply_ResultIdx	= 1;
		/// <summary>
		/// Slots 2 and 3 are never assigned, so they stay null in the reply.
		/// </summary>
		const int Reply_Unused1Idx	= 2;
		const int Reply_Unused2Idx	= 3;
		const int Reply_MessageIdx	= 4;
		const int Reply_Count		= 5;

		BatchOpenResult _result;
		public  BatchOpenResult Result
		{
			get { return _result; }
			set { _result = value; }
		}

		string _message;
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		#region IMicrosResponse Members
		public ISLMessage BuildRawMessage(PosServerConfig config)
		{
			m.ApplicationData = new string[Reply_Count];
			m.ApplicationData[Reply_HeaderIdx]	= _origHeader.Replace("_REQ", "_RSP");
			// The result is sent as the enum's integer value, so a member worth 2 becomes "2".
			m.ApplicationData[Reply_ResultIdx]	= ((int)this.Result).ToString();
			m.ApplicationData[Reply_MessageIdx] = this.Message;

			return m;
		}

		public MicrosMessageType MessageType
		{ get { return _origRequest.MessageType; } }
		#endregion
	}
#endregion
}
