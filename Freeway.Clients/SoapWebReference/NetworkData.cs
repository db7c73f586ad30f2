namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class NetworkData {
    
    private System.Xml.XmlElement[] anyField;
    
    private string networkField;
    
    private string stanField;
    
    private string aciField;
    
    private string tdccField;
    
    private string pcodeField;
    
    private string vcodeField;
    
    private string downgradeCodeField;
    
    private string cvcErrorField;
    
    private string dataErrorField;
    
    private string authSourceField;
    
    private string responseCodeField;
    
    private string productIdField;
    
    private string programIdField;
    
    private string merchantAdviceField;
    
    private string serviceOptionField;
    
    private string fleetPromptsField;
    
    private NetworkCustomData[] customDataField;
    
    private string macField;
    
    private string posSeqNumField;
    
    private string macKeyField;
    
    private string pinKeyField;
    
    private string fieldKeyField;
    
    private string transDateField;
    
    private string transTimeField;

    private string hostControlDataField;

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
    
    public string network
    {
        get
        {
            return this.networkField;
        }
        set
        {
            this.networkField = value;
        }
    }
    
    public string stan
    {
        get
        {
            return this.stanField;
        }
        set
        {
            this.stanField = value;
        }
    }
    
    public string aci
    {
        get
        {
            return this.aciField;
        }
        set
        {
            this.aciField = value;
        }
    }
    
    public string tdcc
    {
        get
        {
            return this.tdccField;
        }
        set
        {
            this.tdccField = value;
        }
    }
    
    public string pcode
    {
        get
        {
            return this.pcodeField;
        }
        set
        {
            this.pcodeField = value;
        }
    }
    
    public string vcode
    {
        get
        {
            return this.vcodeField;
        }
        set
        {
            this.vcodeField = value;
        }
    }
    
    public string downgradeCode
    {
        get
        {
            return this.downgradeCodeField;
        }
        set
        {
            this.downgradeCodeField = value;
        }
    }
    
    public string cvcError
    {
        get
        {
            return this.cvcErrorField;
        }
        set
        {
            this.cvcErrorField = value;
        }
    }
    
    public string dataError
    {
        get
        {
            return this.dataErrorField;
        }
        set
        {
            this.dataErrorField = value;
        }
    }
    
    public string authSource
    {
        get
        {
            return this.authSourceField;
        }
        set
        {
            this.authSourceField = value;
        }
    }
    
    public string responseCode
    {
        get
        {
            return this.responseCodeField;
        }
        set
        {
            this.responseCodeField = value;
        }
    }
    
    public string productId
    {
        get
        {
            return this.productIdField;
        }
        set
        {
            this.productIdField = value;
        }
    }
    
    public string programId
    {
        get
        {
            return this.programIdField;
        }
        set
        {
            this.programIdField = value;
        }
    }
    
    public string merchantAdvice
    {
        get
        {
            return this.merchantAdviceField;
        }
        set
        {
            this.merchantAdviceField = value;
        }
    }
    
    public string serviceOption
    {
        get
        {
            return this.serviceOptionField;
        }
        set
        {
            this.serviceOptionField = value;
        }
    }
    
    public string fleetPrompts
    {
        get
        {
            return this.fleetPromptsField;
        }
        set
        {
            this.fleetPromptsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("program")]
    public NetworkCustomData[] customData
    {
        get
        {
            return this.customDataField;
        }
        set
        {
            this.customDataField = value;
        }
    }
    
    public string mac
    {
        get
        {
            return this.macField;
        }
        set
        {
            this.macField = value;
        }
    }
    
    public string posSeqNum
    {
        get
        {
            return this.posSeqNumField;
        }
        set
        {
            this.posSeqNumField = value;
        }
    }
    
    public string macKey
    {
        get
        {
            return this.macKeyField;
        }
        set
        {
            this.macKeyField = value;
        }
    }
    
    public string pinKey
    {
        get
        {
            return this.pinKeyField;
        }
        set
        {
            this.pinKeyField = value;
        }
    }
    
    public string fieldKey
    {
        get
        {
            return this.fieldKeyField;
        }
        set
        {
            this.fieldKeyField = value;
        }
    }
    
    public string transDate
    {
        get
        {
            return this.transDateField;
        }
        set
        {
            this.transDateField = value;
        }
    }
    
    public string transTime
    {
        get
        {
            return this.transTimeField;
        }
        set
        {
            this.transTimeField = value;
        }
    }

    public string hostControlData
    {
        get
        {
            return this.hostControlDataField;
        }
        set
        {
            this.hostControlDataField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class NetworkCustomData {
    
    private System.Xml.XmlElement[] anyField;
    
    private string[] dataField;
    
    private string codeField;
    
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
    
    public string[] data
    {
        get
        {
            return this.dataField;
        }
        set
        {
            this.dataField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string code
    {
        get
        {
            return this.codeField;
        }
        set
        {
            this.codeField = value;
        }
    }
}
}
