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
    public class AccountPostRequestRequestDetails : AccountRequestDetails
    {

        private decimal requestAmountField;

        private bool requestAmountFieldSpecified;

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
    }
}
