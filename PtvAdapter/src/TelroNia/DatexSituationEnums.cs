namespace TelroNia {
    using System.Xml.Serialization;




    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum AudienceEnum {
        
        /// <remarks/>
        publicAuthority,
        
        /// <remarks/>
        emergencyServices,
        
        /// <remarks/>
        fireBrigadeService,
        
        /// <remarks/>
        ambulanceService,
        
        /// <remarks/>
        policeForce,
        
        /// <remarks/>
        dangerousGoodsService,
        
        /// <remarks/>
        roadAuthority,
        
        /// <remarks/>
        publicTransport,
        
        /// <remarks/>
        roadUser,
        
        /// <remarks/>
        vehicleDriver,
        
        /// <remarks/>
        authorisedEscorts,
        
        /// <remarks/>
        heavyGoodsVehicleDrivers,
        
        /// <remarks/>
        publicTransportVehicleDrivers,
        
        /// <remarks/>
        taxiDrivers,
        
        /// <remarks/>
        haulageContractors,
        
        /// <remarks/>
        towTruckOperators,
        
        /// <remarks/>
        roadMaintenanceOperators,
        
        /// <remarks/>
        operatorCentre,
        
        /// <remarks/>
        trafficControlCentre,
        
        /// <remarks/>
        trafficManagementCentre,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ProbabilityOfOccurrenceEnum {
        
        /// <remarks/>
        certain,
        
        /// <remarks/>
        probable,
        
        /// <remarks/>
        riskOf,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ValidityStatusEnum {
        
        /// <remarks/>
        active,
        
        /// <remarks/>
        suspended,
        
        /// <remarks/>
        definedByValidityTimeSpec,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadMaintenanceTypeEnum {
        
        /// <remarks/>
        clearanceWork,
        
        /// <remarks/>
        controlledAvalanche,
        
        /// <remarks/>
        installationWork,
        
        /// <remarks/>
        grassCuttingWork,
        
        /// <remarks/>
        litterClearance,
        
        /// <remarks/>
        maintenanceWork,
        
        /// <remarks/>
        overheadWorks,
        
        /// <remarks/>
        repairWork,
        
        /// <remarks/>
        resurfacingWork,
        
        /// <remarks/>
        roadMarkingWork,
        
        /// <remarks/>
        roadsideWork,
        
        /// <remarks/>
        roadworksClearance,
        
        /// <remarks/>
        roadworks,
        
        /// <remarks/>
        rockFallPreventativeMaintenance,
        
        /// <remarks/>
        saltingInProgress,
        
        /// <remarks/>
        snowploughsInUse,
        
        /// <remarks/>
        sweepingOfRoad,
        
        /// <remarks/>
        treeAndVegetationCuttingWork,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadworksDurationEnum {
        
        /// <remarks/>
        longTerm,
        
        /// <remarks/>
        mediumTerm,
        
        /// <remarks/>
        shortTerm,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadworksScaleEnum {
        
        /// <remarks/>
        major,
        
        /// <remarks/>
        medium,
        
        /// <remarks/>
        minor,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum SubjectTypeOfWorksEnum {
        
        /// <remarks/>
        bridge,
        
        /// <remarks/>
        buriedCables,
        
        /// <remarks/>
        buriedServices,
        
        /// <remarks/>
        crashBarrier,
        
        /// <remarks/>
        gallery,
        
        /// <remarks/>
        gantry,
        
        /// <remarks/>
        gasMainWork,
        
        /// <remarks/>
        interchange,
        
        /// <remarks/>
        junction,
        
        /// <remarks/>
        levelCrossing,
        
        /// <remarks/>
        lightingSystem,
        
        /// <remarks/>
        measurementEquipment,
        
        /// <remarks/>
        noiseProtection,
        
        /// <remarks/>
        road,
        
        /// <remarks/>
        roadsideDrains,
        
        /// <remarks/>
        roadsideEmbankment,
        
        /// <remarks/>
        roadsideEquipment,
        
        /// <remarks/>
        roadSigns,
        
        /// <remarks/>
        roundabout,
        
        /// <remarks/>
        tollGate,
        
        /// <remarks/>
        tunnel,
        
        /// <remarks/>
        waterMain,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadOperatorServiceDisruptionTypeEnum {
        
        /// <remarks/>
        emergencyTelephoneNumberOutOfService,
        
        /// <remarks/>
        informationServiceTelephoneNumberOutOfService,
        
        /// <remarks/>
        noTrafficOfficerPatrolService,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadsideAssistanceTypeEnum {
        
        /// <remarks/>
        airAmbulance,
        
        /// <remarks/>
        busPassengerAssistance,
        
        /// <remarks/>
        emergencyServices,
        
        /// <remarks/>
        firstAid,
        
        /// <remarks/>
        foodDelivery,
        
        /// <remarks/>
        helicopterRescue,
        
        /// <remarks/>
        vehicleRepair,
        
        /// <remarks/>
        vehicleRecovery,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadsideServiceDisruptionTypeEnum {
        
        /// <remarks/>
        barClosed,
        
        /// <remarks/>
        dieselShortage,
        
        /// <remarks/>
        fuelShortage,
        
        /// <remarks/>
        lpgShortage,
        
        /// <remarks/>
        methaneShortage,
        
        /// <remarks/>
        noDieselForHeavyVehicles,
        
        /// <remarks/>
        noDieselForLightVehicles,
        
        /// <remarks/>
        noPublicTelephones,
        
        /// <remarks/>
        noToiletFacilities,
        
        /// <remarks/>
        noVehicleRepairFacilities,
        
        /// <remarks/>
        petrolShortage,
        
        /// <remarks/>
        restAreaBusy,
        
        /// <remarks/>
        restAreaClosed,
        
        /// <remarks/>
        restAreaOvercrowdedDriveToAnotherRestArea,
        
        /// <remarks/>
        serviceAreaBusy,
        
        /// <remarks/>
        serviceAreaClosed,
        
        /// <remarks/>
        serviceAreaFuelStationClosed,
        
        /// <remarks/>
        serviceAreaOvercrowdedDriveToAnotherServiceArea,
        
        /// <remarks/>
        serviceAreaRestaurantClosed,
        
        /// <remarks/>
        someCommercialServicesClosed,
        
        /// <remarks/>
        waterShortage,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum SeverityEnum {
        
        /// <remarks/>
        highest,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        medium,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        lowest,
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        unknown,
    }
}
