namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class CCAuthReply {
    
    private System.Xml.XmlElement[] anyField;
    
    private string amountDeltaField;
    
    private string accountBalanceField;
    
    private string accountBalanceCurrencyField;
    
    private string accountAPRField;
    
    private string accountAPRTypeField;
    
    private string authorizationCodeField;
    
    private string authorizedDateTimeField;
    
    private string avsCodeField;
    
    private string avsCodeRawField;
    
    private string cavvResponseCodeField;
    
    private string cavvResponseCodeRawField;
    
    private string cvCodeField;
    
    private string cvCodeRawField;
    
    private string authRequestIDField;

    private string cofComplianceDataField;

    private string chipDataField;
    
    private string cardTypeField;
    
    private string parField;
    
    private string enhancedDataEnabledField;
    
    private string partialAmountField;
    
    private string amountField;
    
    private string processorResponseCodeField;
    
    private string processorResponseMessageField;
    
    private string processorTransactionIDField;
    
    private string reasonCodeField;
    
    private string reconciliationIDField;
    
    private string requestDateTimeField;
    
    private string forwardCodeField;
    
    private string settlementDateField;
    
    private string conversionRateField;
    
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
    
    public string amountDelta
    {
        get
        {
            return this.amountDeltaField;
        }
        set
        {
            this.amountDeltaField = value;
        }
    }
    
    public string accountBalance
    {
        get
        {
            return this.accountBalanceField;
        }
        set
        {
            this.accountBalanceField = value;
        }
    }
    
    public string accountBalanceCurrency
    {
        get
        {
            return this.accountBalanceCurrencyField;
        }
        set
        {
            this.accountBalanceCurrencyField = value;
        }
    }
    
    public string accountAPR
    {
        get
        {
            return this.accountAPRField;
        }
        set
        {
            this.accountAPRField = value;
        }
    }
    
    public string accountAPRType
    {
        get
        {
            return this.accountAPRTypeField;
        }
        set
        {
            this.accountAPRTypeField = value;
        }
    }
    
    public string authorizationCode
    {
        get
        {
            return this.authorizationCodeField;
        }
        set
        {
            this.authorizationCodeField = value;
        }
    }
    
    public string authorizedDateTime
    {
        get
        {
            return this.authorizedDateTimeField;
        }
        set
        {
            this.authorizedDateTimeField = value;
        }
    }
    
    public string avsCode
    {
        get
        {
            return this.avsCodeField;
        }
        set
        {
            this.avsCodeField = value;
        }
    }
    
    public string avsCodeRaw
    {
        get
        {
            return this.avsCodeRawField;
        }
        set
        {
            this.avsCodeRawField = value;
        }
    }
    
    public string cavvResponseCode
    {
        get
        {
            return this.cavvResponseCodeField;
        }
        set
        {
            this.cavvResponseCodeField = value;
        }
    }
    
    public string cavvResponseCodeRaw
    {
        get
        {
            return this.cavvResponseCodeRawField;
        }
        set
        {
            this.cavvResponseCodeRawField = value;
        }
    }
    
    public string cvCode
    {
        get
        {
            return this.cvCodeField;
        }
        set
        {
            this.cvCodeField = value;
        }
    }
    
    public string cvCodeRaw
    {
        get
        {
            return this.cvCodeRawField;
        }
        set
        {
            this.cvCodeRawField = value;
        }
    }
    
    public string authRequestID
    {
        get
        {
            return this.authRequestIDField;
        }
        set
        {
            this.authRequestIDField = value;
        }
    }

    public string cofComplianceData
    {
        get
        {
            return this.cofComplianceDataField;
        }
        set
        {
            this.cofComplianceDataField = value;
        }
    }

    public string chipData
    {
        get
        {
            return this.chipDataField;
        }
        set
        {
            this.chipDataField = value;
        }
    }
    
    public string cardType
    {
        get
        {
            return this.cardTypeField;
        }
        set
        {
            this.cardTypeField = value;
        }
    }
    
    public string par
    {
        get
        {
            return this.parField;
        }
        set
        {
            this.parField = value;
        }
    }
    
    public string enhancedDataEnabled
    {
        get
        {
            return this.enhancedDataEnabledField;
        }
        set
        {
            this.enhancedDataEnabledField = value;
        }
    }
    
    public string partialAmount
    {
        get
        {
            return this.partialAmountField;
        }
        set
        {
            this.partialAmountField = value;
        }
    }
    
    public string amount
    {
        get
        {
            return this.amountField;
        }
        set
        {
            this.amountField = value;
        }
    }
    
    public string processorResponseCode
    {
        get
        {
            return this.processorResponseCodeField;
        }
        set
        {
            this.processorResponseCodeField = value;
        }
    }
    
    public string processorResponseMessage
    {
        get
        {
            return this.processorResponseMessageField;
        }
        set
        {
            this.processorResponseMessageField = value;
        }
    }
    
    public string processorTransactionID
    {
        get
        {
            return this.processorTransactionIDField;
        }
        set
        {
            this.processorTransactionIDField = value;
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
    
    public string reconciliationID
    {
        get
        {
            return this.reconciliationIDField;
        }
        set
        {
            this.reconciliationIDField = value;
        }
    }
    
    public string requestDateTime
    {
        get
        {
            return this.requestDateTimeField;
        }
        set
        {
            this.requestDateTimeField = value;
        }
    }
    
    public string forwardCode
    {
        get
        {
            return this.forwardCodeField;
        }
        set
        {
            this.forwardCodeField = value;
        }
    }
    
    public string settlementDate
    {
        get
        {
            return this.settlementDateField;
        }
        set
        {
            this.settlementDateField = value;
        }
    }
    
    public string conversionRate
    {
        get
        {
            return this.conversionRateField;
        }
        set
        {
            this.conversionRateField = value;
        }
    }
}
}
