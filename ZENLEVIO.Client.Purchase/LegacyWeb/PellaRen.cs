using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace ZENLEVIO.Client.Purchase.LegacyWeb
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PellaRenSoap", Namespace = "http://pellaren.com/fapi/v1.5")]
    public class PellaRen : SoapHttpClientProtocol
    {
        /// <remarks/>
        public PellaRen()
        {
            this.Url = global::ZENLEVIO.Client.Purchase.Properties.Settings.Default.FP_Client_Purchase_LegacyWeb_PellaRen;
        }

        /// <remarks/>
        public event AccountAuthorizeCompletedEventHandler AccountAuthorizeCompleted;

        /// <remarks/>
        [SoapDocumentMethod("http://pellaren.com/fapi/v1.5/AccountAuthorize", RequestNamespace = "http://pellaren.com/fapi/v1.5", ResponseNamespace = "http://pellaren.com/fapi/v1.5", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountLookupResponse AccountAuthorize(AccountLookupRequest request)
        {
            object[] results = this.Invoke("AccountAuthorize", new object[] { request });
            return ((AccountLookupResponse)(results[0]));
        }

        /// <remarks/>
        [SoapDocumentMethod("http://pellaren.com/fapi/v1.5/AccountLookup", RequestNamespace = "http://pellaren.com/fapi/v1.5", ResponseNamespace = "http://pellaren.com/fapi/v1.5", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountLookupResponse AccountLookup(AccountLookupRequest request)
        {
            object[] results = this.Invoke("AccountLookup", new object[] { request });
            return ((AccountLookupResponse)(results[0]));
        }

        /// <remarks/>
        [SoapDocumentMethod("http://pellaren.com/fapi/v1.5/AccountPost", RequestNamespace = "http://pellaren.com/fapi/v1.5", ResponseNamespace = "http://pellaren.com/fapi/v1.5", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountPostResponse AccountPost(AccountPostRequest request)
        {
            object[] results = this.Invoke("AccountPost", new object[] { request });
            return ((AccountPostResponse)(results[0]));
        }

        /// <remarks/>
        [SoapDocumentMethod("http://pellaren.com/fapi/v1.5/AccountVoid", RequestNamespace = "http://pellaren.com/fapi/v1.5", ResponseNamespace = "http://pellaren.com/fapi/v1.5", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountPostResponse AccountVoid(AccountPostRequest request)
        {
            object[] results = this.Invoke("AccountVoid", new object[] { request });
            return ((AccountPostResponse)(results[0]));
        }

        /// <remarks/>
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AccountAuthorizeCompletedEventHandler(object sender, AccountAuthorizeCompletedEventArgs e);
}
