namespace ZENLEVIO.Client.Fund.FundService {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FundSoap", Namespace="http://pellaren.com/fund/v1")]
    public partial class Fund : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pellaren.com/fund/v1/AuthorizeFund", RequestNamespace="http://pellaren.com/fund/v1", ResponseNamespace="http://pellaren.com/fund/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthorizeResponse AuthorizeFund(AuthorizeRequest request) {
            object[] results = this.Invoke("AuthorizeFund", new object[] {
                        request});
            return ((AuthorizeResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pellaren.com/fund/v1/PosFundAccount", RequestNamespace="http://pellaren.com/fund/v1", ResponseNamespace="http://pellaren.com/fund/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FundResponse PosFundAccount(FundRequest request) {
            object[] results = this.Invoke("PosFundAccount", new object[] {
                        request});
            return ((FundResponse)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pellaren.com/fund/v1/PosFundAccountCC", RequestNamespace="http://pellaren.com/fund/v1", ResponseNamespace="http://pellaren.com/fund/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FundResponse PosFundAccountCC(CCFundRequest request) {
            object[] results = this.Invoke("PosFundAccountCC", new object[] {
                        request});
            return ((FundResponse)(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pellaren.com/fund/v1")]
    public partial class AuthorizeRequest {

        private System.DateTime clientTimeStampField;

        private int nodeIdField;

        private string rfidField;

        /// <remarks/>
        public System.DateTime ClientTimeStamp {
            get {
                return this.clientTimeStampField;
            }
            set {
                this.clientTimeStampField = value;
            }
        }

        /// <remarks/>
        public int NodeId {
            get {
                return this.nodeIdField;
            }
            set {
                this.nodeIdField = value;
            }
        }

        /// <remarks/>
        public string Rfid {
            get {
                return this.rfidField;
            }
            set {
                this.rfidField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pellaren.com/fund/v1")]
    public partial class AuthorizeResponse {

        private bool isSuccessfulField;

        private int sessionIdField;

        /// <remarks/>
        public bool IsSuccessful {
            get {
                return this.isSuccessfulField;
            }
            set {
                this.isSuccessfulField = value;
            }
        }

        /// <remarks/>
        public int SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CCFundRequest))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pellaren.com/fund/v1")]
    public partial class FundRequest {

        private decimal amountField;

        private System.DateTime clientTimeStampField;

        private int nodeIdField;

        private string rfidField;

        private int sessionIdField;

        private int transactionIdField;

        /// <remarks/>
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        /// <remarks/>
        public System.DateTime ClientTimeStamp {
            get {
                return this.clientTimeStampField;
            }
            set {
                this.clientTimeStampField = value;
            }
        }

        /// <remarks/>
        public int NodeId {
            get {
                return this.nodeIdField;
            }
            set {
                this.nodeIdField = value;
            }
        }

        /// <remarks/>
        public string Rfid {
            get {
                return this.rfidField;
            }
            set {
                this.rfidField = value;
            }
        }

        /// <remarks/>
        public int SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }

        /// <remarks/>
        public int TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pellaren.com/fund/v1")]
    public partial class CCFundRequest : FundRequest {

        private string track1DataField;

        private string track2DataField;

        /// <remarks/>
        public string Track1Data {
            get {
                return this.track1DataField;
            }
            set {
                this.track1DataField = value;
            }
        }

        /// <remarks/>
        public string Track2Data {
            get {
                return this.track2DataField;
            }
            set {
                this.track2DataField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pellaren.com/fund/v1")]
    public partial class FundResponse {

        private bool isSuccessfulField;

        private decimal accountBalanceField;

        private string memberNameField;

        private string messageField;

        /// <remarks/>
        public bool IsSuccessful {
            get {
                return this.isSuccessfulField;
            }
            set {
                this.isSuccessfulField = value;
            }
        }

        /// <remarks/>
        public decimal AccountBalance {
            get {
                return this.accountBalanceField;
            }
            set {
                this.accountBalanceField = value;
            }
        }

        /// <remarks/>
        public string MemberName {
            get {
                return this.memberNameField;
            }
            set {
                this.memberNameField = value;
            }
        }

        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

    }
}
