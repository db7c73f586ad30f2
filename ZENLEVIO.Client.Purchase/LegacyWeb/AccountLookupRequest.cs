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
    public class AccountLookupRequest : AccountRequest
    {
        private AccountLookupRequestRequestDetails requestDetailsField;

        /// <remarks/>
        public AccountLookupRequestRequestDetails RequestDetails
        {
            get { return this.requestDetailsField; }
            set { this.requestDetailsField = value; }
        }
    }
}
