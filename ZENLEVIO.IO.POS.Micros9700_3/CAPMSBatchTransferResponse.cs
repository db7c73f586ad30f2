/*
 * Builds the reply to a batch transfer request. The constructor derives an empty reply from the
 * request's raw message and keeps the request's header field. The handler then sets Result and
 * Message, and BuildRawMessage fills a three-field application data array and returns the reply.
 */
using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// Encapsulates a Micros 3700 Batch Transfer response
    /// </summary>
    public class CAPMSBatchTransferResponse : IMicrosResponse
    {
        /// <summary>
        /// Reply field positions; Reply_Count sizes the array, so adding a field means raising it
        /// too.
        /// </summary>
        const int Reply_HeaderIdx = 0;
        const int Reply_ResultIdx = 1;
        const int Reply_MessageIdx = 2;
        const int Reply_Count = 3;

        ISLMessage m;
        string _origHeader;
        CAPMSBatchTransferRequest _origRequest;
        BatchTransferResult _result;   // 1 = Success, 2 = Failed
        string _message;

        public CAPMSBatchTransferResponse(CAPMSBatchTransferRequest origRequest)
        {
            _origRequest = origRequest;
            m = origRequest.RawMessage.CreateReply(true);
            _origHeader = origRequest.RawMessage.ApplicationData[0];
        }

        public BatchTransferResult Result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// 50 chars max
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        #region IMicrosResponse Members

        public ISLMessage BuildRawMessage(PosServerConfig config)
        {
            var applicationData = new string[Reply_Count];

            // A header such as "BX_REQ" becomes "BX_RSP"; a header without "_REQ" is sent back
            // unchanged.
            applicationData[Reply_HeaderIdx] = _origHeader.Replace("_REQ", "_RSP");
            // Written as the enum's number: Success gives "1", Failed "2", and a Result never set
            // gives its default "0".
            applicationData[Reply_ResultIdx] = ((int)Result).ToString();
            applicationData[Reply_MessageIdx] = Message;
            m.ApplicationData = applicationData;
            return m;
        }

        /// <summary>
        /// For batch management requests, returns the "type" of admin request
        /// </summary>
        public MicrosMessageType MessageType
        {
            get { return _origRequest.MessageType; }
        }

        #endregion
    }
}
