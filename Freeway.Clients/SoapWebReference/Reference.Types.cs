// Generated-style types of the Freeway web reference that the request and reply messages name.
namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class AutoRentalData {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class BillTo {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCAuthService {

        private string authTypeField;

        private string verbalAuthCodeField;

        private string runField;

        /// <remarks/>
        public string authType {
            get {
                return this.authTypeField;
            }
            set {
                this.authTypeField = value;
            }
        }

        /// <remarks/>
        public string verbalAuthCode {
            get {
                return this.verbalAuthCodeField;
            }
            set {
                this.verbalAuthCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCCaptureReply {

        private string processorResponseCodeField;

        private string reasonCodeField;

        private string processorResponseMessageField;

        /// <remarks/>
        public string processorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }

        /// <remarks/>
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
            }
        }

        /// <remarks/>
        public string processorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCCaptureService {

        private string runField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCCreditReply {

        private string processorResponseCodeField;

        private string reasonCodeField;

        private string processorResponseMessageField;

        /// <remarks/>
        public string processorResponseCode {
            get {
                return this.processorResponseCodeField;
            }
            set {
                this.processorResponseCodeField = value;
            }
        }

        /// <remarks/>
        public string reasonCode {
            get {
                return this.reasonCodeField;
            }
            set {
                this.reasonCodeField = value;
            }
        }

        /// <remarks/>
        public string processorResponseMessage {
            get {
                return this.processorResponseMessageField;
            }
            set {
                this.processorResponseMessageField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCCreditService {

        private string runField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string run {
            get {
                return this.runField;
            }
            set {
                this.runField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCFollowupReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CCFollowupService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class Check {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class CheckReceiptData {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class DccInfo {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class DccReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class DccService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class DiscountReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class DiscountService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class FraudCheckReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class HealthcareDataWeb {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class InquiryReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class InvoiceReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class LoyaltyReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class LoyaltyService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MerchantDefinedData {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MessageReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MessageService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MobileReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class MobileService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class OfflineControl {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class ProcessedIncentives {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class PromoReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class PromoService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class PurchaseTotals {

        private string grandTotalAmountField;

        private string tipAmountField;

        /// <remarks/>
        public string grandTotalAmount {
            get {
                return this.grandTotalAmountField;
            }
            set {
                this.grandTotalAmountField = value;
            }
        }

        /// <remarks/>
        public string tipAmount {
            get {
                return this.tipAmountField;
            }
            set {
                this.tipAmountField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class ReceiptData {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class RestaurantData {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class SessionReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class SessionService {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class ShipFrom {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class ShipTo {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class TaxDetail {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class TokenCreateReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class VendControlReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class VendProductList {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
    public class VoidReply {

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    public delegate void SubmitCompletedEventHandler(object sender, SubmitCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SubmitCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SubmitCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public ReplyMessage Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ReplyMessage)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    public delegate void SubmitCompletedEventHandler1(object sender, SubmitCompletedEventArgs1 e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SubmitCompletedEventArgs1 : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal SubmitCompletedEventArgs1(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public CardStorResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CardStorResponse)(this.results[0]));
            }
        }
    }

}
