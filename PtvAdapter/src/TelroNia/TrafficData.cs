namespace TelroNia {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://orca.example/orca2/1")]
    public enum TDELocationType {
        
        /// <remarks/>
        Street,
        
        /// <remarks/>
        Link,
        
        /// <remarks/>
        CountLocation,
        
        /// <remarks/>
        Detector,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://orca.example/orca2/1")]
    public enum SourceType {
        
        /// <remarks/>
        calculated,
        
        /// <remarks/>
        measured,
    }
}
