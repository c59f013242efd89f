namespace TelroNia {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum MeasurementEquipmentFaultEnum {
        
        /// <remarks/>
        intermittentDataValues,
        
        /// <remarks/>
        noDataValuesAvailable,
        
        /// <remarks/>
        spuriousUnreliableDataValues,
        
        /// <remarks/>
        unspecifiedOrUnknownFault,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum MeasuredOrDerivedDataTypeEnum {
        
        /// <remarks/>
        humidityInformation,
        
        /// <remarks/>
        individualVehicleMeasurements,
        
        /// <remarks/>
        pollutionInformation,
        
        /// <remarks/>
        precipitationInformation,
        
        /// <remarks/>
        pressureInformation,
        
        /// <remarks/>
        radiationInformation,
        
        /// <remarks/>
        roadSurfaceConditionInformation,
        
        /// <remarks/>
        temperatureInformation,
        
        /// <remarks/>
        trafficConcentration,
        
        /// <remarks/>
        trafficFlow,
        
        /// <remarks/>
        trafficHeadway,
        
        /// <remarks/>
        trafficSpeed,
        
        /// <remarks/>
        trafficStatusInformation,
        
        /// <remarks/>
        travelTimeInformation,
        
        /// <remarks/>
        visibilityInformation,
        
        /// <remarks/>
        windInformation,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PrecipitationTypeEnum {
        
        /// <remarks/>
        drizzle,
        
        /// <remarks/>
        freezingRain,
        
        /// <remarks/>
        hail,
        
        /// <remarks/>
        rain,
        
        /// <remarks/>
        sleet,
        
        /// <remarks/>
        snow,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RelativeTrafficFlowEnum {
        
        /// <remarks/>
        trafficVeryMuchHeavierThanNormal,
        
        /// <remarks/>
        trafficHeavierThanNormal,
        
        /// <remarks/>
        trafficFlowNormal,
        
        /// <remarks/>
        trafficLighterThanNormal,
        
        /// <remarks/>
        trafficVeryMuchLighterThanNormal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ReroutingManagementTypeEnum {
        
        /// <remarks/>
        doNotFollowDiversionSigns,
        
        /// <remarks/>
        doNotUseEntry,
        
        /// <remarks/>
        doNotUseExit,
        
        /// <remarks/>
        doNotUseIntersectionOrJunction,
        
        /// <remarks/>
        followDiversionSigns,
        
        /// <remarks/>
        followLocalDiversion,
        
        /// <remarks/>
        followSpecialMarkers,
        
        /// <remarks/>
        useEntry,
        
        /// <remarks/>
        useExit,
        
        /// <remarks/>
        useIntersectionOrJunction,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum SpeedManagementTypeEnum {
        
        /// <remarks/>
        activeSpeedControlInOperation,
        
        /// <remarks/>
        doNotSlowdownUnnecessarily,
        
        /// <remarks/>
        observeSpeedLimit,
        
        /// <remarks/>
        policeSpeedChecksInOperation,
        
        /// <remarks/>
        reduceYourSpeed,
        
        /// <remarks/>
        speedRestrictionInOperation,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum SourceTypeEnum {
        
        /// <remarks/>
        automobileClubPatrol,
        
        /// <remarks/>
        cameraObservation,
        
        /// <remarks/>
        freightVehicleOperator,
        
        /// <remarks/>
        inductionLoopMonitoringStation,
        
        /// <remarks/>
        infraredMonitoringStation,
        
        /// <remarks/>
        microwaveMonitoringStation,
        
        /// <remarks/>
        mobileTelephoneCaller,
        
        /// <remarks/>
        nonPoliceEmergencyServicePatrol,
        
        /// <remarks/>
        otherInformation,
        
        /// <remarks/>
        otherOfficialVehicle,
        
        /// <remarks/>
        policePatrol,
        
        /// <remarks/>
        privateBreakdownService,
        
        /// <remarks/>
        publicAndPrivateUtilities,
        
        /// <remarks/>
        registeredMotoristObserver,
        
        /// <remarks/>
        roadAuthorities,
        
        /// <remarks/>
        roadOperatorPatrol,
        
        /// <remarks/>
        roadsideTelephoneCaller,
        
        /// <remarks/>
        spotterAircraft,
        
        /// <remarks/>
        trafficMonitoringStation,
        
        /// <remarks/>
        transitOperator,
        
        /// <remarks/>
        vehicleProbeMeasurement,
        
        /// <remarks/>
        videoProcessingMonitoringStation,
    }
}
