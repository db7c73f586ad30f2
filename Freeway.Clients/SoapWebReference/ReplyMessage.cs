namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class ReplyMessage {
    
    private System.Xml.XmlElement[] anyField;
    
    private AdminReply adminReplyField;
    
    private CCAuthReply ccAuthReplyField;
    
    private CCCaptureReply ccCaptureReplyField;
    
    private CCCreditReply ccCreditReplyField;
    
    private CCFollowupReply ccFollowupReplyField;
    
    private DccReply dccReplyField;
    
    private string decisionField;
    
    private DiscountReply discountReplyField;
    
    private InvoiceReply invoiceReplyField;
    
    private FraudCheckReply fraudCheckReplyField;
    
    private InquiryReply inquiryReplyField;
    
    private string[] invalidFieldsField;
    
    private LoyaltyReply loyaltyReplyField;
    
    private string magicCookieField;
    
    private string merchantReferenceCodeField;
    
    private MessageReply messageReplyField;
    
    private string[] missingFieldsField;
    
    private MobileReply mobileReplyField;
    
    private NetworkData networkDataField;
    
    private PromoReply promoReplyField;
    
    private string reasonCodeField;
    
    private ReceiptData receiptDataField;
    
    private CheckReceiptData checkReceiptDataField;
    
    private string requestIDField;
    
    private string requestTokenField;
    
    private SessionReply sessionReplyField;

    private TokenCreateReply tokenCreateReplyField;
    
    private TokenInformation tokenInformationField;
    
    private VendControlReply vendControlReplyField;
    
    private VoidReply voidReplyField;

    private TORReply torReplyField;

    private EodReply eodReplyField;
    
    private IncentiveReply incentiveReplyField;
    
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
    
    public AdminReply adminReply
    {
        get
        {
            return this.adminReplyField;
        }
        set
        {
            this.adminReplyField = value;
        }
    }
    
    public CCAuthReply ccAuthReply
    {
        get
        {
            return this.ccAuthReplyField;
        }
        set
        {
            this.ccAuthReplyField = value;
        }
    }
    
    public CCCaptureReply ccCaptureReply
    {
        get
        {
            return this.ccCaptureReplyField;
        }
        set
        {
            this.ccCaptureReplyField = value;
        }
    }
    
    public CCCreditReply ccCreditReply
    {
        get
        {
            return this.ccCreditReplyField;
        }
        set
        {
            this.ccCreditReplyField = value;
        }
    }
    
    public CCFollowupReply ccFollowupReply
    {
        get
        {
            return this.ccFollowupReplyField;
        }
        set
        {
            this.ccFollowupReplyField = value;
        }
    }
    
    public DccReply dccReply
    {
        get
        {
            return this.dccReplyField;
        }
        set
        {
            this.dccReplyField = value;
        }
    }
    
    public string decision
    {
        get
        {
            return this.decisionField;
        }
        set
        {
            this.decisionField = value;
        }
    }
    
    public DiscountReply discountReply
    {
        get
        {
            return this.discountReplyField;
        }
        set
        {
            this.discountReplyField = value;
        }
    }
    
    public InvoiceReply invoiceReply
    {
        get
        {
            return this.invoiceReplyField;
        }
        set
        {
            this.invoiceReplyField = value;
        }
    }
    
    public FraudCheckReply fraudCheckReply
    {
        get
        {
            return this.fraudCheckReplyField;
        }
        set
        {
            this.fraudCheckReplyField = value;
        }
    }
    
    public InquiryReply inquiryReply
    {
        get
        {
            return this.inquiryReplyField;
        }
        set
        {
            this.inquiryReplyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("invalidField")]
    public string[] invalidFields
    {
        get
        {
            return this.invalidFieldsField;
        }
        set
        {
            this.invalidFieldsField = value;
        }
    }
    
    public LoyaltyReply loyaltyReply
    {
        get
        {
            return this.loyaltyReplyField;
        }
        set
        {
            this.loyaltyReplyField = value;
        }
    }
    
    public string magicCookie
    {
        get
        {
            return this.magicCookieField;
        }
        set
        {
            this.magicCookieField = value;
        }
    }
    
    public string merchantReferenceCode
    {
        get
        {
            return this.merchantReferenceCodeField;
        }
        set
        {
            this.merchantReferenceCodeField = value;
        }
    }
    
    public MessageReply messageReply
    {
        get
        {
            return this.messageReplyField;
        }
        set
        {
            this.messageReplyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("missingField")]
    public string[] missingFields
    {
        get
        {
            return this.missingFieldsField;
        }
        set
        {
            this.missingFieldsField = value;
        }
    }
    
    public MobileReply mobileReply
    {
        get
        {
            return this.mobileReplyField;
        }
        set
        {
            this.mobileReplyField = value;
        }
    }
    
    public NetworkData networkData
    {
        get
        {
            return this.networkDataField;
        }
        set
        {
            this.networkDataField = value;
        }
    }
    
    public PromoReply promoReply
    {
        get
        {
            return this.promoReplyField;
        }
        set
        {
            this.promoReplyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string reasonCode
    {
        get
        {
            return this.reasonCodeField;
        }
        set
        {
            this.reasonCodeField = value;
        }
    }
    
    public ReceiptData receiptData
    {
        get
        {
            return this.receiptDataField;
        }
        set
        {
            this.receiptDataField = value;
        }
    }
    
    public CheckReceiptData checkReceiptData
    {
        get
        {
            return this.checkReceiptDataField;
        }
        set
        {
            this.checkReceiptDataField = value;
        }
    }
    
    public string requestID
    {
        get
        {
            return this.requestIDField;
        }
        set
        {
            this.requestIDField = value;
        }
    }
    
    public string requestToken
    {
        get
        {
            return this.requestTokenField;
        }
        set
        {
            this.requestTokenField = value;
        }
    }
    
    public SessionReply sessionReply
    {
        get
        {
            return this.sessionReplyField;
        }
        set
        {
            this.sessionReplyField = value;
        }
    }
    
    public TokenCreateReply tokenCreateReply
    {
        get
        {
            return this.tokenCreateReplyField;
        }
        set
        {
            this.tokenCreateReplyField = value;
        }
    }

    public TokenInformation tokenInformation
    {
        get
        {
            return this.tokenInformationField;
        }
        set
        {
            this.tokenInformationField = value;
        }
    }

    public VendControlReply vendControlReply
    {
        get
        {
            return this.vendControlReplyField;
        }
        set
        {
            this.vendControlReplyField = value;
        }
    }

    public VoidReply voidReply
    {
        get
        {
            return this.voidReplyField;
        }
        set
        {
            this.voidReplyField = value;
        }
    }

    public TORReply torReply
    {
        get
        {
            return this.torReplyField;
        }
        set
        {
            this.torReplyField = value;
        }
    }

    public EodReply eodReply
    {
        get
        {
            return this.eodReplyField;
        }
        set
        {
            this.eodReplyField = value;
        }
    }

    public IncentiveReply incentiveReply
    {
        get
        {
            return this.incentiveReplyField;
        }
        set
        {
            this.incentiveReplyField = value;
        }
    }
}
}
