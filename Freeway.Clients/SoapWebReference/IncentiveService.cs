namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class IncentiveService {
    
    private System.Xml.XmlElement[] anyField;
    
    private string systemIdField;
    
    private string consumerIdentifierTypeField;
    
    private string consumerIdentifierField;
    
    private string additionalDataField;
    
    private string additionalDataTypeField;
    
    private IncentiveIncentive[] incentivesField;
    
    private string transTypeField;
    
    private string incentiveCodeField;
    
    private string incentiveIdField;
    
    private string contextField;
    
    private string runField;
    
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
    
    public string systemId
    {
        get
        {
            return this.systemIdField;
        }
        set
        {
            this.systemIdField = value;
        }
    }
    
    public string consumerIdentifierType
    {
        get
        {
            return this.consumerIdentifierTypeField;
        }
        set
        {
            this.consumerIdentifierTypeField = value;
        }
    }
    
    public string consumerIdentifier
    {
        get
        {
            return this.consumerIdentifierField;
        }
        set
        {
            this.consumerIdentifierField = value;
        }
    }
    
    public string additionalData
    {
        get
        {
            return this.additionalDataField;
        }
        set
        {
            this.additionalDataField = value;
        }
    }
    
    public string additionalDataType
    {
        get
        {
            return this.additionalDataTypeField;
        }
        set
        {
            this.additionalDataTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("incentives")]
    public IncentiveIncentive[] incentives
    {
        get
        {
            return this.incentivesField;
        }
        set
        {
            this.incentivesField = value;
        }
    }
    
    public string transType
    {
        get
        {
            return this.transTypeField;
        }
        set
        {
            this.transTypeField = value;
        }
    }
    
    public string incentiveCode
    {
        get
        {
            return this.incentiveCodeField;
        }
        set
        {
            this.incentiveCodeField = value;
        }
    }
    
    public string incentiveId
    {
        get
        {
            return this.incentiveIdField;
        }
        set
        {
            this.incentiveIdField = value;
        }
    }
    
    public string context
    {
        get
        {
            return this.contextField;
        }
        set
        {
            this.contextField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string run
    {
        get
        {
            return this.runField;
        }
        set
        {
            this.runField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class IncentiveIncentive {
    
    private System.Xml.XmlElement[] anyField;
    
    private string idField;
    
    private string presentedField;
    
    private string acceptedField;
    
    private string tenderRequestIdField;
    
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
    
    public string id
    {
        get
        {
            return this.idField;
        }
        set
        {
            this.idField = value;
        }
    }
    
    public string presented
    {
        get
        {
            return this.presentedField;
        }
        set
        {
            this.presentedField = value;
        }
    }
    
    public string accepted
    {
        get
        {
            return this.acceptedField;
        }
        set
        {
            this.acceptedField = value;
        }
    }
    
    public string tenderRequestId
    {
        get
        {
            return this.tenderRequestIdField;
        }
        set
        {
            this.tenderRequestIdField = value;
        }
    }
}
}
