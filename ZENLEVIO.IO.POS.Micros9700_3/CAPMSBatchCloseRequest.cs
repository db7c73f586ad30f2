/*
 * Wraps a received message as a batch-close request after checking that it is non-null and carries
 * at least one application data field.
 */
namespace ZENLEVIO.IO.POS.Micros9700_3
{
	public class CAPMSBatchCloseRequest : IMicrosRequest
	{
		private ISLMessage m;

		public CAPMSBatchCloseRequest(ISLMessage msg)
		{
			if(msg==null) throw new System.ArgumentNullException("msg");
			m = msg;

			// Index 0 holds the request header, which the response reuses.
			if(msg.ApplicationData==null || msg.ApplicationData.Length<1)
			{
				throw new System.InvalidOperationException("Too few parameters for BC_REQ message");
			}
			m.IsSanitized = true;
		}

		public ISLMessage RawMessage
		{
			get{return m;}
		}

		public MicrosMessageType MessageType
		{
			get{return MicrosMessageType.BatchClose;}
		}
	}
}
