using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [XmlInclude(typeof(AccountLookupResponse))]
    [XmlInclude(typeof(AccountPostResponse))]
    [XmlType(Namespace = "http://pellaren.com/fapi/v1.5")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class AccountResponse
    {
        private bool errorOccurredField;

        private bool errorOccurredFieldSpecified;

        /// <remarks/>
        [XmlAttribute()]
        public bool ErrorOccurred
        {
            get { return this.errorOccurredField; }
            set { this.errorOccurredField = value; }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ErrorOccurredSpecified
        {
            get { return this.errorOccurredFieldSpecified; }
            set { this.errorOccurredFieldSpecified = value; }
        }
    }
}
