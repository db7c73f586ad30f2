using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [XmlType(Namespace = "http://pellaren.com/fapi/v1.5")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class SessionData
    {
        private int iDField;

        private bool iDFieldSpecified;

        private int memberIDField;

        private bool memberIDFieldSpecified;

        private int transactionIDField;

        private bool transactionIDFieldSpecified;

        private int deviceIDField;

        private bool deviceIDFieldSpecified;

        private string rFIDField;

        /// <remarks/>
        [XmlAttribute()]
        public int ID
        {
            get { return this.iDField; }
            set { this.iDField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool IDSpecified
        {
            get { return this.iDFieldSpecified; }
            set { this.iDFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int MemberID
        {
            get { return this.memberIDField; }
            set { this.memberIDField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool MemberIDSpecified
        {
            get { return this.memberIDFieldSpecified; }
            set { this.memberIDFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int TransactionID
        {
            get { return this.transactionIDField; }
            set { this.transactionIDField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool TransactionIDSpecified
        {
            get { return this.transactionIDFieldSpecified; }
            set { this.transactionIDFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int DeviceID
        {
            get { return this.deviceIDField; }
            set { this.deviceIDField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool DeviceIDSpecified
        {
            get { return this.deviceIDFieldSpecified; }
            set { this.deviceIDFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string RFID
        {
            get { return this.rFIDField; }
            set { this.rFIDField = value; }
        }
    }
}
