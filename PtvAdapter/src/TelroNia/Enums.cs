using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace TelroNia
{

    /// <summary>
    /// Extension of Abnormal Traffic type.
    /// </summary>
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    public enum AbnormalTrafficTypeEnum {
        
        /// <remarks/>
        stationaryTraffic,
        
        /// <remarks/>
        queuingTraffic,
        
        /// <remarks/>
        slowTraffic,
        
        /// <remarks/>
        heavyTraffic,
        
        /// <remarks/>
        unspecifiedAbnormalTraffic,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [Serializable]
    [GeneratedCode("xsd", "4.8.3928.0")]
    public enum AccidentCauseEnum {
        
        /// <remarks/>
        avoidanceOfObstacles,
        
        /// <remarks/>
        driverDistraction,
        
        /// <remarks/>
        driverDrugAbuse,
        
        /// <remarks/>
        driverIllness,
        
        /// <remarks/>
        exceedingSpeedsLimits,
        
        /// <remarks/>
        excessAlcohol,
        
        /// <remarks/>
        excessiveDriverTiredness,
        
        /// <remarks/>
        impermissibleManoeuvre,
        
        /// <remarks/>
        limitedVisibility,
        
        /// <remarks/>
        notKeepingASafeDistance,
        
        /// <remarks/>
        onTheWrongSideOfTheRoad,
        
        /// <remarks/>
        pedestrianInRoad,
        
        /// <remarks/>
        poorLaneAdherence,
        
        /// <remarks/>
        poorMergeEntryOrExitJudgement,
        
        /// <remarks/>
        poorRoadSurfaceCondition,
        
        /// <remarks/>
        poorSurfaceAdherence,
        
        /// <remarks/>
        undisclosed,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        vehicleFailure,
        
        /// <remarks/>
        other,
    }
}
