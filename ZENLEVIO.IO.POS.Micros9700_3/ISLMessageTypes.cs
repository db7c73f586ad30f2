namespace ZENLEVIO.IO.POS.Micros9700_3
{
    public delegate void ISLMessageEventHandler(object sender, ISLMessageEventArgs e);

    public enum TransactionType
    {
        /// <summary>
        /// Explicit values keep each kind's numeric code fixed if members are reordered.
        /// </summary>
        CHG_POSTING = 0,
        CC_FUNDING = 1,
        CASH_FUNDING = 2,
        INQ = 3,
        PRE_AUTH = 4
    }

    public enum ISLMessageEventType
    {
        NoEvent,
        /// <summary>
        /// New message was received
        /// </summary>
        NewMessage,
        /// <summary>
        /// ACK was received
        /// </summary>
        ACK,
        /// <summary>
        /// NAK was received
        /// </summary>
        NAK,
        /// <summary>
        /// The io stream was closed
        /// </summary>
        StreamClosed
    }

    public enum ISLMessageFormat
    {
        Micros9700,
        Micros3700,
        CAPMS
    }

    public enum RfidMode
    {
        Normal = 0,
        AddPrefix = 1,
        Positouch = 2,
        Aloha = 3
    }

    /// <summary>
    /// Numbering starts at 1, so a zero default matches no connection type.
    /// </summary>
    public enum PosServerType
    {
        IP = 1,
        Serial = 2
    }

    /// <summary>
    /// Values are message type codes, not sequential indexes; the batch and credit codes sit far
    /// from the inquiry and charge codes.
    /// </summary>
    public enum MicrosMessageType
    {
        Inquiry = 0x01,
        OutletCharge = 0x02,
        CreditAuth = 0x65,
        BatchOpen = 0x66,
        BatchClose = 0x67,
        BatchTransfer = 0x68
    }
}
