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
    public class AccountLookupRequestRequestDetails : AccountRequestDetails
    {
        private decimal requestAmountField;

        private bool requestAmountFieldSpecified;

        private bool authorizeVoidField;

        private bool authorizeVoidFieldSpecified;

        /// <remarks/>
        [XmlAttribute()]
        public decimal RequestAmount
        {
            get { return this.requestAmountField; }
            set { this.requestAmountField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool RequestAmountSpecified
        {
            get { return this.requestAmountFieldSpecified; }
            set { this.requestAmountFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public bool AuthorizeVoid
        {
            get { return this.authorizeVoidField; }
            set { this.authorizeVoidField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool AuthorizeVoidSpecified
        {
            get { return this.authorizeVoidFieldSpecified; }
            set { this.authorizeVoidFieldSpecified = value; }
        }
    }
}
