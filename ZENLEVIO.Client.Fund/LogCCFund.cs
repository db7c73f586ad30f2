using ZENLEVIO.Client.Fund.FundService;

namespace ZENLEVIO.Client.Fund
{
	/// <summary>
	/// Log-safe copy of a <see cref="CCFundRequest"/>: FundManager logs it in the request's place,
	/// so no card track data reaches the log.
	/// </summary>
	public class LogCCFund : CCFundRequest
	{
		/// <summary>
		/// For XmlSerializer, which PurchaseManager.Log uses.
		/// </summary>
		public LogCCFund()
		{
		}

		public LogCCFund(CCFundRequest fr)
		{
			Amount = fr.Amount;
			ClientTimeStamp = fr.ClientTimeStamp;
			NodeId = fr.NodeId;
			Rfid = fr.Rfid;
			SessionId = fr.SessionId;
			TransactionId = fr.TransactionId;
			Track1Data = Mask(fr.Track1Data);
			Track2Data = Mask(fr.Track2Data);
		}

		static string Mask(string track)
		{
			return track == null ? null : new string('*', track.Length);
		}
	}
}
