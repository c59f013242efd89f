namespace TelroNia {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TpegLoc01AreaLocationSubtypeEnum {
        
        /// <remarks/>
        largeArea,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TpegLoc01LinearLocationSubtypeEnum {
        
        /// <remarks/>
        segment,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TpegLoc01FramedPointLocationSubtypeEnum {
        
        /// <remarks/>
        framedPoint,
    }
}
