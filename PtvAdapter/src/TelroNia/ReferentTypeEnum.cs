namespace TelroNia {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ReferentTypeEnum {
        
        /// <remarks/>
        boundary,
        
        /// <remarks/>
        intersection,
        
        /// <remarks/>
        referenceMarker,
        
        /// <remarks/>
        landmark,
        
        /// <remarks/>
        roadNode,
    }
}
