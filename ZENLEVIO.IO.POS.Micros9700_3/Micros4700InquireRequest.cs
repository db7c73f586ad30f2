using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Micros 3700 inquiry (message type 1), the POS's poll: answered with 8 lines of text.
	/// </summary>
	public class Micros4700InquireRequest : IMicrosInquireRequest
	{
		ISLMessage m;

		public Micros4700InquireRequest(ISLMessage msg)
		{
			if (msg == null)
				throw new ArgumentNullException("msg");
			msg.IsSanitized = true;
			m = msg;
		}

		public ISLMessage RawMessage
		{
			get { return m; }
		}

		public MicrosMessageType MessageType
		{
			get { return MicrosMessageType.Inquiry; }
		}

		/// <summary>
		/// Not carried by the poll; always null.
		/// </summary>
		public string AccountNumber
		{
			get { return null; }
		}

		public int? EmployeeNumber
		{
			get { return null; }
		}

		public IMicrosInquireResponse CreateResponse()
		{
			return new Micros4700InquireResponse(this);
		}
	}

	/// <summary>
	/// Reply to a 3700 inquiry: the text head is the type (" 1") followed by the 8 lines, each
	/// padded to 16 characters.
	/// </summary>
	public class Micros4700InquireResponse : IMicrosInquireResponse
	{
		const int LineCount = 8;
		const int LineLength = 16;

		ISLMessage m;
		Micros4700InquireRequest _origRequest;
		string[] _infoMessage = new string[LineCount];

		public Micros4700InquireResponse(Micros4700InquireRequest origRequest)
		{
			_origRequest = origRequest;
			m = origRequest.RawMessage.CreateReply(true);
		}

		public string[] InfoMessage
		{
			get { return _infoMessage; }
			set { _infoMessage = value; }
		}

		public ISLMessage BuildRawMessage(PosServerConfig config)
		{
			var sb = new System.Text.StringBuilder();
			sb.Append(((int)MicrosMessageType.Inquiry).ToString().PadLeft(2));
			for (int i = 0; i < LineCount; i++)
			{
				string line = _infoMessage != null && i < _infoMessage.Length ? _infoMessage[i] : null;
				sb.Append((line ?? "").PadRight(LineLength));
			}
			m.TextHead = sb.ToString();
			return m;
		}

		public MicrosMessageType MessageType
		{
			get { return _origRequest.MessageType; }
		}
	}
}
