/*
 * Carries the outcome of a purchase request together with the request itself: completion, offline,
 * timeout and approval flags, a message, the member's name and balances, discount terms and
 * session.
 */
namespace ZENLEVIO.Interfaces
{
	/// <summary>
	/// The outcome of an <see cref="IPurchaseRequest"/>.
	/// </summary>
	public interface IPurchaseResult
	{
		IPurchaseRequest Request { get; set; }
		bool Complete { get; set; }
		bool Offline { get; set; }
		bool Timedout { get; set; }
		string MemberName { get; set; }
		decimal AccountBalance { get; set; }
		decimal PreTransactionBalance { get; set; }
		string Message { get; set; }
		bool Approved { get; set; }
		bool QualifiesForDiscount { get; set; }
		decimal DiscountPercentage { get; set; }
		int SessionId { get; set; }
	}
}
