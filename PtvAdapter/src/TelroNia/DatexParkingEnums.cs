namespace TelroNia {
    using System.Xml.Serialization;




    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingFacilityStatusEnum {
        
        /// <remarks/>
        open,
        
        /// <remarks/>
        closed,
        
        /// <remarks/>
        spacesAvailable,
        
        /// <remarks/>
        almostFull,
        
        /// <remarks/>
        fullAtEntrance,
        
        /// <remarks/>
        full,
        
        /// <remarks/>
        statusUnknown,
        
        /// <remarks/>
        normalParkingConditionsSuspended,
        
        /// <remarks/>
        specialParkingConditionsInForce,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingFacilityTypeEnum {
        
        /// <remarks/>
        airportParking,
        
        /// <remarks/>
        exhibitionCentreParking,
        
        /// <remarks/>
        liftShareParking,
        
        /// <remarks/>
        lorryParking,
        
        /// <remarks/>
        motorwayParking,
        
        /// <remarks/>
        parkAndRide,
        
        /// <remarks/>
        restArea,
        
        /// <remarks/>
        shoppingCentreParking,
        
        /// <remarks/>
        specificFacilityParking,
        
        /// <remarks/>
        trainStationParking,
        
        /// <remarks/>
        urbanParking,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingFacilityLayoutEnum {
        
        /// <remarks/>
        multiStorey,
        
        /// <remarks/>
        singleLevel,
        
        /// <remarks/>
        underground,
        
        /// <remarks/>
        undergroundAndMultistorey,
        
        /// <remarks/>
        automatedParkingGarage,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingFacilityFaultEnum {
        
        /// <remarks/>
        communicationsFailure,
        
        /// <remarks/>
        entranceExitBarrierMalfunction,
        
        /// <remarks/>
        entranceExitObstructed,
        
        /// <remarks/>
        erroneousOccupancyInformation,
        
        /// <remarks/>
        erroneousOccupancyInformationDisplayed,
        
        /// <remarks/>
        paymentMachinesInoperative,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkAndRideStatusEnum {
        
        /// <remarks/>
        parkAndRideServiceNotOperating,
        
        /// <remarks/>
        parkAndRideServiceOperating,
        
        /// <remarks/>
        limitedParkAndRideServicesOperating,
        
        /// <remarks/>
        noParkAndRideInformation,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PaymentMethodForParkingEnum {
        
        /// <remarks/>
        payAndDisplay,
        
        /// <remarks/>
        payAtExitBoothManualCollection,
        
        /// <remarks/>
        payAtMachineOnFootPriorToExit,
        
        /// <remarks/>
        payByPrepaidToken,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingOccupancyTrendEnum {
        
        /// <remarks/>
        decreasing,
        
        /// <remarks/>
        increasing,
        
        /// <remarks/>
        stable,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingPersonTypeEnum {
        
        /// <remarks/>
        women,
        
        /// <remarks/>
        families,
        
        /// <remarks/>
        disabled,
        
        /// <remarks/>
        reservationHolders,
        
        /// <remarks/>
        residentsWithPermits,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ParkingDurationEnum {
        
        /// <remarks/>
        pickUpDropOff,
        
        /// <remarks/>
        shortTerm,
        
        /// <remarks/>
        shortTerm24hours,
        
        /// <remarks/>
        shortTerm48hours,
        
        /// <remarks/>
        shortTerm72hours,
        
        /// <remarks/>
        shortTerm96hours,
        
        /// <remarks/>
        longTerm,
    }
}
