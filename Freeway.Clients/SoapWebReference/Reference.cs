namespace Freeway.Clients.SoapWebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Xml.Serialization;
    
    #pragma warning disable (1587)
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FreewayServiceSoap", Namespace="http://freeway.pellaren.com/")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FreewayService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SubmitOperationCompleted;

        /// <remarks/>
        public FreewayService(string url) {
            this.Url = url;
        }

        /// <remarks/>
        public event SubmitCompletedEventHandler SubmitCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://freeway.pellaren.com/Submit", RequestNamespace="http://freeway.pellaren.com/", ResponseNamespace="http://freeway.pellaren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReplyMessage Submit(RequestMessage request) {
            object[] results = this.Invoke("Submit", new object[] {
                        request});
            return ((ReplyMessage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSubmit(RequestMessage request, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Submit", new object[] {
                        request}, callback, asyncState);
        }
        
        /// <remarks/>
        public ReplyMessage EndSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReplyMessage)(results[0]));
        }
        
        /// <remarks/>
        public void SubmitAsync(RequestMessage request) {
            this.SubmitAsync(request, null);
        }
        
        /// <remarks/>
        public void SubmitAsync(RequestMessage request, object userState) {
            if ((this.SubmitOperationCompleted == null)) {
                this.SubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitOperationCompleted);
            }
            this.InvokeAsync("Submit", new object[] {
                        request}, this.SubmitOperationCompleted, userState);
        }
        
        private void OnSubmitOperationCompleted(object arg) {
            if ((this.SubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitCompleted(this, new SubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

	/// <remarks/>
#pragma warning disable (1591)
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="CardStorServiceSoap", Namespace="http://cardstor.pellaren.com/")]
	public class CardStorService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		private System.Threading.SendOrPostCallback SubmitOperationCompleted;
		
		/// <remarks/>
		public event SubmitCompletedEventHandler1 SubmitCompleted;
		
		/// <remarks/>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cardstor.pellaren.com/Submit", RequestNamespace="http://cardstor.pellaren.com/", ResponseNamespace="http://cardstor.pellaren.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public CardStorResponse Submit(CardStorRequest request) {
			object[] results = this.Invoke("Submit", new object[] {
						request});
			return ((CardStorResponse)(results[0]));
		}
		
		/// <remarks/>
		public System.IAsyncResult BeginSubmit(CardStorRequest request, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Submit", new object[] {
						request}, callback, asyncState);
		}
		
		/// <remarks/>
		public CardStorResponse EndSubmit(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((CardStorResponse)(results[0]));
		}
		
		/// <remarks/>
		public void SubmitAsync(CardStorRequest request) {
			this.SubmitAsync(request, null);
		}
		
		/// <remarks/>
		public void SubmitAsync(CardStorRequest request, object userState) {
			if ((this.SubmitOperationCompleted == null)) {
				this.SubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitOperationCompleted);
			}
			this.InvokeAsync("Submit", new object[] {
						request}, this.SubmitOperationCompleted, userState);
		}
		
		private void OnSubmitOperationCompleted(object arg) {
			if ((this.SubmitCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.SubmitCompleted(this, new SubmitCompletedEventArgs1(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <remarks/>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
	public class RequestMessage {

		private System.Xml.XmlElement[] anyField;

		private string clientIdField;

		private string storeIdField;

		private string terminalIdField;

		private string esKeyField;

		private AdminService adminServiceField;

		private AutoRentalData autoRentalDataField;

		private HealthcareDataWeb healthcareDataField;

		private BillTo billToField;

		private Card cardField;

		private CCAuthService ccAuthServiceField;

		private CCCaptureService ccCaptureServiceField;

		private CCCreditService ccCreditServiceField;

		private CCFollowupService ccFollowupServiceField;

		private DccService dccServiceField;

		private DccInfo dccField;

		private Check checkField;

		private string clerkIdField;

		private ClientMetadata clientMetadataField;

		private string commentsField;

		private DiscountService discountServiceField;

		private EfvOptions efvOptionsField;

		private FleetData fleetDataField;

		private FraudCheckService fraudCheckServiceField;

		private InquiryService inquiryServiceField;

		private HotelData hotelDataField;

		private InvoiceDiscountDetail invoiceDiscountDetailField;

		private InvoiceService invoiceServiceField;

		private InvoiceHeader invoiceHeaderField;

		private Item[] itemsField;

		private Payment[] paymentsField;

		private string languageField;

		private LoyaltyService loyaltyServiceField;

		private ProcessedIncentives processedIncentivesField;

		private MerchantDefinedData merchantDefinedDataField;

		private string magicCookieField;

		private string merchantReferenceCodeField;

		private string merchantBatchIdField;

		private MessageService messageServiceField;

		private MobileService mobileServiceField;

		private NetworkData networkDataField;

		private OfflineControl offlineControlField;

		private string orderRequestIDField;

		private string orderRequestTokenField;

		private Pos posField;

		private PromoService promoServiceField;

		private PurchaseTotals purchaseTotalsField;

		private RestaurantData restaurantDataField;

		private string responseFlagsField;

		private string sessionKeyField;

		private SessionService sessionServiceField;

		private ShipFrom shipFromField;

		private ShipTo shipToField;

		private TokenCreateService tokenCreateServiceField;

		private VendControlService vendControlServiceField;

		private VoidService voidServiceField;

		private TORService torServiceField;

		private EodService eodServiceField;

		private IncentiveService incentiveServiceField;

		private string cultureField;

		private MemberData memberDataField;

		private TORControl torControlField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public System.Xml.XmlElement[] Any {
			get {
				return this.anyField;
			}
			set {
				this.anyField = value;
			}
		}

		/// <remarks/>
		public string clientId {
			get {
				return this.clientIdField;
			}
			set {
				this.clientIdField = value;
			}
		}

		/// <remarks/>
		public string storeId {
			get {
				return this.storeIdField;
			}
			set {
				this.storeIdField = value;
			}
		}

		/// <remarks/>
		public string terminalId {
			get {
				return this.terminalIdField;
			}
			set {
				this.terminalIdField = value;
			}
		}

		/// <remarks/>
		public string esKey {
			get {
				return this.esKeyField;
			}
			set {
				this.esKeyField = value;
			}
		}

		/// <remarks/>
		public AdminService adminService {
			get {
				return this.adminServiceField;
			}
			set {
				this.adminServiceField = value;
			}
		}

		/// <remarks/>
		public AutoRentalData autoRentalData {
			get {
				return this.autoRentalDataField;
			}
			set {
				this.autoRentalDataField = value;
			}
		}

		/// <remarks/>
		public HealthcareDataWeb healthcareData {
			get {
				return this.healthcareDataField;
			}
			set {
				this.healthcareDataField = value;
			}
		}

		/// <remarks/>
		public BillTo billTo {
			get {
				return this.billToField;
			}
			set {
				this.billToField = value;
			}
		}

		/// <remarks/>
		public Card card {
			get {
				return this.cardField;
			}
			set {
				this.cardField = value;
			}
		}

		/// <remarks/>
		public CCAuthService ccAuthService {
			get {
				return this.ccAuthServiceField;
			}
			set {
				this.ccAuthServiceField = value;
			}
		}

		/// <remarks/>
		public CCCaptureService ccCaptureService {
			get {
				return this.ccCaptureServiceField;
			}
			set {
				this.ccCaptureServiceField = value;
			}
		}

		/// <remarks/>
		public CCCreditService ccCreditService {
			get {
				return this.ccCreditServiceField;
			}
			set {
				this.ccCreditServiceField = value;
			}
		}

		/// <remarks/>
		public CCFollowupService ccFollowupService {
			get {
				return this.ccFollowupServiceField;
			}
			set {
				this.ccFollowupServiceField = value;
			}
		}

		/// <remarks/>
		public DccService dccService {
			get {
				return this.dccServiceField;
			}
			set {
				this.dccServiceField = value;
			}
		}

		/// <remarks/>
		public DccInfo dcc {
			get {
				return this.dccField;
			}
			set {
				this.dccField = value;
			}
		}

		/// <remarks/>
		public Check check {
			get {
				return this.checkField;
			}
			set {
				this.checkField = value;
			}
		}

		/// <remarks/>
		public string clerkId {
			get {
				return this.clerkIdField;
			}
			set {
				this.clerkIdField = value;
			}
		}

		/// <remarks/>
		public ClientMetadata clientMetadata {
			get {
				return this.clientMetadataField;
			}
			set {
				this.clientMetadataField = value;
			}
		}

		/// <remarks/>
		public string comments {
			get {
				return this.commentsField;
			}
			set {
				this.commentsField = value;
			}
		}

		/// <remarks/>
		public DiscountService discountService {
			get {
				return this.discountServiceField;
			}
			set {
				this.discountServiceField = value;
			}
		}

		/// <remarks/>
		public EfvOptions efvOptions {
			get {
				return this.efvOptionsField;
			}
			set {
				this.efvOptionsField = value;
			}
		}

		/// <remarks/>
		public FleetData fleetData {
			get {
				return this.fleetDataField;
			}
			set {
				this.fleetDataField = value;
			}
		}

		/// <remarks/>
		public FraudCheckService fraudCheckService {
			get {
				return this.fraudCheckServiceField;
			}
			set {
				this.fraudCheckServiceField = value;
			}
		}

		/// <remarks/>
		public InquiryService inquiryService {
			get {
				return this.inquiryServiceField;
			}
			set {
				this.inquiryServiceField = value;
			}
		}

		/// <remarks/>
		public HotelData hotelData {
			get {
				return this.hotelDataField;
			}
			set {
				this.hotelDataField = value;
			}
		}

		/// <remarks/>
		public InvoiceDiscountDetail invoiceDiscountDetail {
			get {
				return this.invoiceDiscountDetailField;
			}
			set {
				this.invoiceDiscountDetailField = value;
			}
		}

		/// <remarks/>
		public InvoiceService invoiceService {
			get {
				return this.invoiceServiceField;
			}
			set {
				this.invoiceServiceField = value;
			}
		}

		/// <remarks/>
		public InvoiceHeader invoiceHeader {
			get {
				return this.invoiceHeaderField;
			}
			set {
				this.invoiceHeaderField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("item")]
		public Item[] items {
			get {
				return this.itemsField;
			}
			set {
				this.itemsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("payment")]
		public Payment[] payments {
			get {
				return this.paymentsField;
			}
			set {
				this.paymentsField = value;
			}
		}

		/// <remarks/>
		public string language {
			get {
				return this.languageField;
			}
			set {
				this.languageField = value;
			}
		}

		/// <remarks/>
		public LoyaltyService loyaltyService {
			get {
				return this.loyaltyServiceField;
			}
			set {
				this.loyaltyServiceField = value;
			}
		}

		/// <remarks/>
		public ProcessedIncentives processedIncentives {
			get {
				return this.processedIncentivesField;
			}
			set {
				this.processedIncentivesField = value;
			}
		}

		/// <remarks/>
		public MerchantDefinedData merchantDefinedData {
			get {
				return this.merchantDefinedDataField;
			}
			set {
				this.merchantDefinedDataField = value;
			}
		}

		/// <remarks/>
		public string magicCookie {
			get {
				return this.magicCookieField;
			}
			set {
				this.magicCookieField = value;
			}
		}

		/// <remarks/>
		public string merchantReferenceCode {
			get {
				return this.merchantReferenceCodeField;
			}
			set {
				this.merchantReferenceCodeField = value;
			}
		}

		/// <remarks/>
		public string merchantBatchId {
			get {
				return this.merchantBatchIdField;
			}
			set {
				this.merchantBatchIdField = value;
			}
		}

		/// <remarks/>
		public MessageService messageService {
			get {
				return this.messageServiceField;
			}
			set {
				this.messageServiceField = value;
			}
		}

		/// <remarks/>
		public MobileService mobileService {
			get {
				return this.mobileServiceField;
			}
			set {
				this.mobileServiceField = value;
			}
		}

		/// <remarks/>
		public NetworkData networkData {
			get {
				return this.networkDataField;
			}
			set {
				this.networkDataField = value;
			}
		}

		/// <remarks/>
		public OfflineControl offlineControl {
			get {
				return this.offlineControlField;
			}
			set {
				this.offlineControlField = value;
			}
		}

		/// <remarks/>
		public string orderRequestID {
			get {
				return this.orderRequestIDField;
			}
			set {
				this.orderRequestIDField = value;
			}
		}

		/// <remarks/>
		public string orderRequestToken {
			get {
				return this.orderRequestTokenField;
			}
			set {
				this.orderRequestTokenField = value;
			}
		}

		/// <remarks/>
		public Pos pos {
			get {
				return this.posField;
			}
			set {
				this.posField = value;
			}
		}

		/// <remarks/>
		public PromoService promoService {
			get {
				return this.promoServiceField;
			}
			set {
				this.promoServiceField = value;
			}
		}

		/// <remarks/>
		public PurchaseTotals purchaseTotals {
			get {
				return this.purchaseTotalsField;
			}
			set {
				this.purchaseTotalsField = value;
			}
		}

		/// <remarks/>
		public RestaurantData restaurantData {
			get {
				return this.restaurantDataField;
			}
			set {
				this.restaurantDataField = value;
			}
		}

		/// <remarks/>
		public string responseFlags {
			get {
				return this.responseFlagsField;
			}
			set {
				this.responseFlagsField = value;
			}
		}

		/// <remarks/>
		public string sessionKey {
			get {
				return this.sessionKeyField;
			}
			set {
				this.sessionKeyField = value;
			}
		}

		/// <remarks/>
		public SessionService sessionService {
			get {
				return this.sessionServiceField;
			}
			set {
				this.sessionServiceField = value;
			}
		}

		/// <remarks/>
		public ShipFrom shipFrom {
			get {
				return this.shipFromField;
			}
			set {
				this.shipFromField = value;
			}
		}

		/// <remarks/>
		public ShipTo shipTo {
			get {
				return this.shipToField;
			}
			set {
				this.shipToField = value;
			}
		}

		/// <remarks/>
		public TokenCreateService tokenCreateService {
			get {
				return this.tokenCreateServiceField;
			}
			set {
				this.tokenCreateServiceField = value;
			}
		}

		/// <remarks/>
		public VendControlService vendControlService {
			get {
				return this.vendControlServiceField;
			}
			set {
				this.vendControlServiceField = value;
			}
		}

		/// <remarks/>
		public VoidService voidService {
			get {
				return this.voidServiceField;
			}
			set {
				this.voidServiceField = value;
			}
		}

		/// <remarks/>
		public TORService torService {
			get {
				return this.torServiceField;
			}
			set {
				this.torServiceField = value;
			}
		}

		/// <remarks/>
		public EodService eodService {
			get {
				return this.eodServiceField;
			}
			set {
				this.eodServiceField = value;
			}
		}

		/// <remarks/>
		public IncentiveService incentiveService {
			get {
				return this.incentiveServiceField;
			}
			set {
				this.incentiveServiceField = value;
			}
		}

		/// <remarks/>
		public string culture {
			get {
				return this.cultureField;
			}
			set {
				this.cultureField = value;
			}
		}

		/// <remarks/>
		public MemberData memberData {
			get {
				return this.memberDataField;
			}
			set {
				this.memberDataField = value;
			}
		}

		/// <remarks/>
		public TORControl torControl {
			get {
				return this.torControlField;
			}
			set {
				this.torControlField = value;
			}
		}
		
		/// <summary>
		/// Get a <see cref="ClientMetadata" /> instance, creating for the
		/// message if it doesn't already have one.
		/// <see cref="ClientMetadata.library" /> and <see cref="ClientMetadata.libraryVersion" />
		/// properties should generally be set as part of creating the instance,
		/// to identify the software generating the request.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public ClientMetadata EnsureClientMetadata() {
			return clientMetadata ?? (clientMetadata = new ClientMetadata());
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientApplication {
			get {
				return clientMetadata?.applicationName;
			}
			set {
				EnsureClientMetadata().applicationName = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientApplicationUser {
			get {
				return clientMetadata?.applicationUser;
			}
			set {
				EnsureClientMetadata().applicationUser = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientApplicationVersion {
			get {
				return clientMetadata?.applicationVersion;
			}
			set {
				EnsureClientMetadata().applicationVersion = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientDeviceId {
			get {
				return clientMetadata?.workstationId;
			}
			set {
				EnsureClientMetadata().workstationId = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientEnvironment {
			get {
				return clientMetadata?.environment;
			}
			set {
				EnsureClientMetadata().environment = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientLibrary {
			get {
				return clientMetadata?.library;
			}
			set {
				EnsureClientMetadata().library = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientLibraryVersion {
			get {
				return clientMetadata?.libraryVersion;
			}
			set {
				EnsureClientMetadata().libraryVersion = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Obsolete]
		public string clientSecurityLibraryVersion {
			get {
				return clientMetadata?.securityLibraryVersion;
			}
			set {
				EnsureClientMetadata().securityLibraryVersion = value;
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
	public class AdminService {

		private System.Xml.XmlElement[] anyField;

		private string serviceTypeField;

		private string termCapsField;

		private string runField;

		/// <remarks/>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public System.Xml.XmlElement[] Any {
			get {
				return this.anyField;
			}
			set {
				this.anyField = value;
			}
		}

		/// <remarks/>
		public string serviceType {
			get {
				return this.serviceTypeField;
			}
			set {
				this.serviceTypeField = value;
			}
		}

		/// <remarks/>
		public string termCaps {
			get {
				return this.termCapsField;
			}
			set {
				this.termCapsField = value;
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

}
