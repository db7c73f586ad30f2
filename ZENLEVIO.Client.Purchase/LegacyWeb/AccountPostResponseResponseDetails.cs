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
    public class AccountPostResponseResponseDetails
    {
        private bool approvedField;

        private string displayNameField;

        private string displayMessageField;

        private string debugMessageField;

        /// <remarks/>
        [XmlAttribute()]
        public bool Approved
        {
            get { return this.approvedField; }
            set { this.approvedField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string DisplayName
        {
            get { return this.displayNameField; }
            set { this.displayNameField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string DisplayMessage
        {
            get { return this.displayMessageField; }
            set { this.displayMessageField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string DebugMessage
        {
            get { return this.debugMessageField; }
            set { this.debugMessageField = value; }
        }
    }
}
