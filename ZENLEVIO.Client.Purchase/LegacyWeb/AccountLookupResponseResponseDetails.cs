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
    public class AccountLookupResponseResponseDetails
    {
        private string displayMessageField;

        private SessionData sessionDataField;

        /// <remarks/>
        [XmlAttribute()]
        public string DisplayMessage
        {
            get { return this.displayMessageField; }
            set { this.displayMessageField = value; }
        }

        /// <remarks/>
        public SessionData SessionData
        {
            get { return this.sessionDataField; }
            set { this.sessionDataField = value; }
        }
    }
}
