using System.Xml.Serialization;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
    /// <summary>
    /// 1 – Approved
    /// 2 – Declined
    /// 3 - ManualRequired
    /// </summary>
    public enum CardAuthStatus
	{
		/// <summary>
		/// Numeric values match the codes carried in the message fields; do not renumber.
		/// </summary>
		Approved = 1,
		Declined = 2,
		ManualRequired = 3,
	}

	public enum BatchTransType
	{
		Sale = 1,
		Refund = 2,
	}

	/// <summary>
	/// Cast directly from the entry-mode field; values outside 1 to 4 still cast without error.
	/// </summary>
	public enum CardEntryMode
	{
		Swiped = 1,
		SwipedWithName = 2,
		Manual = 3,
		ManualExt = 4,
	}

    /// <summary>
    /// Success=1, Failed=2
    /// </summary>
    public enum BatchTransferResult
    {
        Success = 1,
        Failed = 2,
    }

    /// <summary>
    /// Success=1, Success2=2, Failed=3
    /// </summary>
    public enum BatchOpenResult
    {
        /// <summary>
        /// Integer values are what is sent on the wire.
        /// </summary>
        Success = 1,
        Success2 = 2,
        Failed = 3,
    }

    /// <summary>
    /// Success=1, Failed=2
    /// </summary>
    public enum BatchCloseResult
    {
        Success = 1,
        Failed = 2,
    }
}
