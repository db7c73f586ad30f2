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
    public class AccountPostResponse : AccountResponse
    {
        private AccountPostResponseResponseDetails responseDetailsField;

        /// <remarks/>
        public AccountPostResponseResponseDetails ResponseDetails
        {
            get { return this.responseDetailsField; }
            set { this.responseDetailsField = value; }
        }
    }
}
