/*
 * Carries the outcome of a fund call back to the caller as an IPurchaseResult, as plain settable
 * fields with no logic of their own.
 */
using ZENLEVIO.Interfaces;

namespace ZENLEVIO.Client.Fund
{
	public class FundResult : IPurchaseResult
	{
		private bool _timedout;
		private bool _complete;
		private bool _approved;
		private string _memberName;
		private decimal _accountBalance;
		private decimal _preTransactionBalance;
		private string _message;
		private bool _offline;
		/// <summary>
		/// Holds the request this result answers; FundManager always passes the caller's req here,
		/// on success and on failure.
		/// </summary>
		private IPurchaseRequest _request;
		private bool _qualifiesForDiscount;
		private decimal _discountPercentage;
		private int _sessionId;

		public FundResult()
		{
		}

		/// <summary>
		/// FundManager uses this for every failed path, and because only Approved and Request are
		/// set, Complete, Offline and Timedout stay false, balances stay zero, and MemberName and
		/// Message stay null.
		/// </summary>
		public FundResult(bool success,IPurchaseRequest req )
		{
			this.Approved = success;
			this.Request = req;

		}
		public IPurchaseRequest Request
		{
			get{ return this._request; }
			set{ this._request = value; }
		}

		/// <summary>
		/// True only when the fund service returned a response, so a declined fund can still be
		/// complete.
		/// </summary>
		public bool Complete
		{
			get{ return this._complete; }
			set{ this._complete = value; }
		}

		public bool Offline
		{
			get{ return this._offline; }
			set{ this._offline = value; }
		}
		public bool Timedout
		{
			get{ return this._timedout; }
			set{ this._timedout = value; }
		}
		public string MemberName
		{
			get{ return this._memberName; }
			set{ this._memberName = value; }
		}
		/// <summary>
		/// Holds the balance the fund service reported after the call, and stays zero on any
		/// failure.
		/// </summary>
		public decimal AccountBalance
		{
			get{ return this._accountBalance; }
			set{ this._accountBalance = value; }
		}
		public decimal PreTransactionBalance
		{
			get{ return this._preTransactionBalance; }
			set{ this._preTransactionBalance = value; }
		}

		#region IPurchaseResult Members
		
		public string Message
		{
			get
			{
				return this._message;
			}
			set
			{
				this._message = value;
			}
		}

		public bool Approved
		{
			get
			{
				return this._approved;
			}
			set
			{
				this._approved = value;
			}
		}

		public bool QualifiesForDiscount
		{
			get
			{
				return this._qualifiesForDiscount;
			}
			set
			{
				this._qualifiesForDiscount = value;
			}
		}

		public decimal DiscountPercentage
		{
			get
			{
				return this._discountPercentage;
			}
			set
			{
				this._discountPercentage = value;
			}
		}

		public int SessionId
		{
			get
			{
				return this._sessionId;
			}
			set
			{
				this._sessionId = value;
			}
		}

		#endregion
	}
}
