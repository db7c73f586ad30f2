/*
 * Builds the reply to a batch-close request. The constructor takes a reply shell from the
 * request's raw message and keeps the request header. Callers set Result, Balance, FwdCount and
 * Message, and BuildRawMessage then writes the five reply fields into that shell.
 */
using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	public class CAPMSBatchCloseResponse : IMicrosResponse
	{
		private const int Reply_HeaderIdx = 0;
		private const int Reply_ResultIdx = 1;
		private const int Reply_BalanceIdx = 2;
		private const int Reply_FwdCountIdx = 3;
		private const int Reply_MessageIdx = 4;
		private const int Reply_Count = 5;

		private ISLMessage m;
		private string _origHeader;
		private CAPMSBatchCloseRequest _origRequest;

		private BatchCloseResult _result;

		private string _message;
		private string _balance;
		private string _fwdCount;

		public CAPMSBatchCloseResponse(CAPMSBatchCloseRequest origRequest)
		{
			_origRequest = origRequest;
			// The reply is created already marked sanitized, so its ToString prints the packet
			// itself.
			m = origRequest.RawMessage.CreateReply(true);
			_origHeader = origRequest.RawMessage.ApplicationData[Reply_HeaderIdx];
		}

		public BatchCloseResult Result
		{
			get{return _result;}
			set{_result = value;}
		}

		public string Balance
		{
			get{return _balance;}
			set{_balance = value;}
		}

		public string FwdCount
		{
			get{return _fwdCount;}
			set{_fwdCount = value;}
		}

		public string Message
		{
			get{return _message;}
			set{_message = value;}
		}
	
		public ISLMessage BuildRawMessage(PosServerConfig config)
		{
			// Field order matches the Reply_ index constants. Each "_REQ" in the header becomes
			// "_RSP", so "BC_REQ" becomes "BC_RSP", and Result is sent as its integer value.
			m.ApplicationData = new string[]
			                    {
			                    	_origHeader.Replace("_REQ","_RSP"),
			                    	((int)Result).ToString(), 
			                    	Balance,
			                    	FwdCount,
			                    	Message
			                    };

			return m;
		}

		public MicrosMessageType MessageType
		{
			get{return _origRequest.MessageType;}
		}
	}
}
