namespace Freeway.Clients.SoapWebReference {
    using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://freeway.pellaren.com/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://freeway.pellaren.com/")]
public class TORService {
    
    private System.Xml.XmlElement[] anyField;
    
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
