/*
 * Holds the outcome of one purchase or void: approval, balances, member name, message, discount
 * and session, plus the request that produced it. It also serves as the XML record written to and
 * read back from disk for offline processing, so its serialized shape matters. The interface-typed
 * request travels through an object-typed property, and the timer and file name are kept out of
 * the XML. VoidCompleteEventArgs adds no members; it gives void results their own type when
 * serialized.
 */
using System;
using System.Threading;
using System.Xml.Serialization;

using ZENLEVIO.Interfaces;


namespace ZENLEVIO.Client.Purchase {

    /// <summary>
    /// XmlInclude lets XmlSerializer write and read these concrete types where they sit behind
    /// object-typed members such as _xmlserializer_Request.
    /// </summary>
    [XmlInclude(typeof(PurchaseRequest))]
    [XmlInclude(typeof(VoidRequest))]
    [XmlInclude(typeof(VoidCompleteEventArgs))]
    public class PurchaseCompleteEventArgs : EventArgs, IPurchaseResult
    {
        [NonSerialized, XmlIgnore]
        private IPurchaseRequest _request;
        [NonSerialized, XmlIgnore]
        private Timer _timer;

        private bool _timedout = false;

        private bool _complete = false;
        private bool _approved = false;

        private string _memberName;
        private decimal _accountBalance;
        private decimal _preTransactionBalance;
        private string _message;
        private bool _offline = false;

        private string _offlineFileName;

        private bool _qualifiesForDiscount;
        private decimal _discountPercentage;
        private int _sessionId;

        public bool Complete {
            get { return _complete; }
            set { _complete = value; }
        }

        public bool Offline { 
            get {return _offline;}
            set {_offline = value;}
        }

        public bool Timedout {
            get { return _timedout; }
            set { _timedout = value; }
        }

        public string MemberName {
            get { return _memberName; }
            set { _memberName = value; }
        }

        public decimal AccountBalance {
            get { return _accountBalance; }
            set { _accountBalance = value; }
        }

        public decimal PreTransactionBalance {
            get { return _preTransactionBalance; }
            set { _preTransactionBalance = value; }
        }

        public string Message {
            get { return _message; }
            set { _message = value; }
        }
        public bool Approved {
            get { return _approved; }
            set { _approved = value; }
        }

        [XmlIgnore]
        public Timer Timer {
            get { return _timer; }
            set { _timer = value; }
        }

        [XmlIgnore]
        public IPurchaseRequest Request {
            get { return _request; }
            set { _request = value; }
        }

        public int SessionId {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        /// <summary>
        /// Carries Request through XML, since XmlSerializer cannot handle an interface-typed
        /// member; the setter's 'as' turns any value that is not an IPurchaseRequest into null.
        /// </summary>
        public object _xmlserializer_Request {
            get { return _request; }
            set { _request = value as IPurchaseRequest; }
        }

        [XmlIgnore]
        public string OfflineFileName {
            get { return _offlineFileName; }
            set { _offlineFileName = value; }
        }

        /// <summary>
        /// Each instance gets a fresh GUID file name; a deserialized instance gets one too, which
        /// TransactionStore then overwrites with the name of the file it was read from.
        /// </summary>
        public PurchaseCompleteEventArgs() {
            OfflineFileName = String.Format("{0}.xml", Guid.NewGuid());
        }

        public bool QualifiesForDiscount {
            get { return _qualifiesForDiscount; }
            set { _qualifiesForDiscount = value; }
        }

        public decimal DiscountPercentage {
            get { return _discountPercentage; }
            set { _discountPercentage = value; }
        }
    }

    [XmlInclude(typeof(VoidRequest))]
    [XmlInclude(typeof(PurchaseRequest))]
    [XmlInclude(typeof(PurchaseCompleteEventArgs))]
    public class VoidCompleteEventArgs : PurchaseCompleteEventArgs {

    }
}
