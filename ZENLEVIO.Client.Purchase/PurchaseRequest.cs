using System;
using System.Xml.Serialization;

using ZENLEVIO.Interfaces;

namespace ZENLEVIO.Client.Purchase
{
	/// <summary>
	/// Request passed to PurchaseManager; the offline store writes it with XmlSerializer.
	/// </summary>
	public class PurchaseRequest : IPurchaseRequest
	{
		#region Private Members

		//serialized members
		private int _nodeid;
		private string _rfid;
		private decimal _amount;
		private int _sessionId;
		private int _transactionId;
		private bool _offline;
		private int _memberId;
		private string _timeout;
		private bool _applyDiscount;
		private string _merchantId;
		private string _storeKey;
		private int _terminalNumber;

		//not serialized
		[field: NonSerialized]
		[field: XmlIgnore]
		private Object _requestContext;

		#endregion

		#region Public Properties
		public int SessionId
		{
			get{ return this._sessionId; }
			set{ this._sessionId = value; }
		}

		public int NodeId
		{
			get{ return this._nodeid; }
			set{ this._nodeid = value; }
		}
		public string Rfid
		{
			get{ return this._rfid; }
			set{ this._rfid = value; }
		}
		public decimal Amount
		{
			get{ return this._amount; }
			set{ this._amount = value; }
		}
		public int TransactionId
		{
			get{ return this._transactionId; }
			set{ this._transactionId = value; }
		}
		public bool Offline
		{
			get{ return this._offline; }
			set{ this._offline = value; }
		}
		public int MemberId
		{
			get{ return this._memberId; }
			set{ this._memberId = value; }
		}

		/// <summary>
		/// "hh:mm:ss", parsed by PurchaseManager with TimeSpan.Parse.
		/// </summary>
		public string Timeout
		{
			get{return this._timeout; }
			set{ this._timeout = value; }
		}

		public bool ApplyDiscount
		{
			get{ return this._applyDiscount; }
			set{ this._applyDiscount = value; }
		}

		public string MerchantId
		{
			get{ return this._merchantId; }
			set{ this._merchantId = value; }
		}

		public string StoreKey
		{
			get{ return this._storeKey; }
			set{ this._storeKey = value; }
		}

		public int TerminalNumber
		{
			get{ return this._terminalNumber; }
			set{ this._terminalNumber = value; }
		}

		/// <summary>
		/// Set by the caller for its own use (POSManager keeps its ServiceSync here); never stored.
		/// </summary>
		[XmlIgnore]
		public Object RequestContext
		{
			get{ return this._requestContext; }
			set{ this._requestContext = value; }
		}

		#endregion

		/// <summary>
		/// Default Timeout is "00:00:15", i.e. 15 seconds.
		/// </summary>
		public PurchaseRequest()
		{
			this._timeout = "00:00:15";
		}
	}

	/// <summary>
	/// A purchase given back: PurchaseManager authorizes it with AuthorizeVoid and voids it.
	/// </summary>
	public class VoidRequest : PurchaseRequest
	{
	}
}
