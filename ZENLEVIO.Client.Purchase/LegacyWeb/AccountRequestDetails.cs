using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [XmlInclude(typeof(AccountLookupRequestRequestDetails))]
    [XmlInclude(typeof(AccountPostRequestRequestDetails))]
    [XmlType(Namespace = "http://pellaren.com/fapi/v1.5")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class AccountRequestDetails
    {
        private string merchantIdField;

        private string storeKeyField;

        private int terminalNumberField;

        private string rFIDField;

        private bool offlineModeField;

        private bool offlineModeFieldSpecified;

        private SessionData sessionDataField;

        /// <remarks/>
        [XmlAttribute()]
        public string merchantId
        {
            get { return this.merchantIdField; }
            set { this.merchantIdField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string storeKey
        {
            get { return this.storeKeyField; }
            set { this.storeKeyField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int terminalNumber
        {
            get { return this.terminalNumberField; }
            set { this.terminalNumberField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string RFID
        {
            get { return this.rFIDField; }
            set { this.rFIDField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool OfflineMode
        {
            get { return this.offlineModeField; }
            set { this.offlineModeField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool OfflineModeSpecified
        {
            get { return this.offlineModeFieldSpecified; }
            set { this.offlineModeFieldSpecified = value; }
        }

        /// <remarks/>
        public SessionData SessionData
        {
            get { return this.sessionDataField; }
            set { this.sessionDataField = value; }
        }
    }
}
