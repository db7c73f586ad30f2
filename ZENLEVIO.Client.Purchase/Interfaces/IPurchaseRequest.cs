using System;

namespace ZENLEVIO.Interfaces
{
	/// <summary>
	/// A purchase, void, inquiry or fund request handed to the purchase and fund managers.
	/// </summary>
	public interface IPurchaseRequest
	{
		int SessionId { get; set; }
		int NodeId { get; set; }
		string Rfid { get; set; }
		decimal Amount { get; set; }
		int TransactionId { get; set; }
		bool Offline { get; set; }
		int MemberId { get; set; }
		string Timeout { get; set; }
		Object RequestContext { get; set; }
		bool ApplyDiscount { get; set; }
		string MerchantId { get; }
		string StoreKey { get; }
		int TerminalNumber { get; }
	}
}
