namespace TelroNia {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ResponseEnum {
        
        /// <remarks/>
        acknowledge,
        
        /// <remarks/>
        catalogueRequestDenied,
        
        /// <remarks/>
        filterRequestDenied,
        
        /// <remarks/>
        requestDenied,
        
        /// <remarks/>
        subscriptionRequestDenied,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RequestTypeEnum {
        
        /// <remarks/>
        catalogue,
        
        /// <remarks/>
        filter,
        
        /// <remarks/>
        requestData,
        
        /// <remarks/>
        requestHistoricalData,
        
        /// <remarks/>
        subscription,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum SubscriptionStateEnum {
        
        /// <remarks/>
        active,
        
        /// <remarks/>
        suspended,
    }
}
