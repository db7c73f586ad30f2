using System;
using System.Xml.Serialization;

using ZENLEVIO.Interfaces;

namespace ZENLEVIO.Client.Fund
{
	/// <summary>
	/// Request passed to FundManager, which copies NodeId, Rfid, TimeStamp and Amount into the
	/// service calls.
	/// </summary>
	public class FundRequest : IPurchaseRequest
	{
		#region Private Members

		//serialized members
		private int _nodeid;
		private string _rfid; 
		private decimal _amount;
		private int _sessionId;
		private DateTime _timestamp;
		private int _transactionId;
		private bool _offline;
		private int _memberId;
		/// <summary>
		/// Kept as an "hh:mm:ss" string; the service call timeout in FundManager comes from app
		/// settings, not from this value.
		/// </summary>
		private string _timeout;

		//not serialized
		[field: NonSerialized]
		[field:XmlIgnore]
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
		public DateTime TimeStamp
		{
			get{ return this._timestamp; }
			set{ this._timestamp = value; }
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

		public string Timeout
		{
			get{return this._timeout; }
			set{ this._timeout = value; }
		}
		/// <summary>
		/// This is generic object that can be set by the caller of the ZENLEVIO.Client.Purchase/Fund assemblies
		/// This object is only useful to the caller and is useful as a refrence object to determine the legitimacy
		/// of this request.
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
		public FundRequest()
		{
			//any default values here...
			this._timeout = "00:00:15";   //the timeout of 15 seconds default...
		}

		#region IPurchaseRequest Members


		/// <summary>
		/// Always reports false and ignores any assigned value, so funding never takes a discount.
		/// </summary>
		public bool ApplyDiscount
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Reading this always throws, so callers handling an IPurchaseRequest must not read it on
		/// a FundRequest.
		/// </summary>
		public string MerchantId
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Always throws when read.
		/// </summary>
		public string StoreKey
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Always throws when read.
		/// </summary>
		public int TerminalNumber
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		#endregion
	}
}
