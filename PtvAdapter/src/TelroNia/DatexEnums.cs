namespace TelroNia {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    /// <summary>
    /// Only the codes of the cultures the adapter names (de-AT, de-DE, it-IT): callers parse
    /// CultureInfo.CurrentUICulture.Parent.Name into it. Add DATEX II codes for other deployments.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum CountryEnum {

        /// <remarks/>
        de,

        /// <remarks/>
        it,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ConfidentialityValueEnum {

        /// <remarks/>
        internalUse,

        /// <remarks/>
        noRestriction,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum InformationStatusEnum {

        /// <remarks/>
        real,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum LaneEnum {

        /// <remarks/>
        busLane,

        /// <remarks/>
        crawlerLane,

        /// <remarks/>
        emergencyLane,

        /// <remarks/>
        hardShoulder,

        /// <remarks/>
        heavyVehicleLane,

        /// <remarks/>
        lane1,

        /// <remarks/>
        lane2,

        /// <remarks/>
        lane3,

        /// <remarks/>
        leftLane,

        /// <remarks/>
        middleLane,

        /// <remarks/>
        overtakingLane,

        /// <remarks/>
        rightLane,

        /// <remarks/>
        slowVehicleLane,

        /// <remarks/>
        turningLane,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum LinearReferencingDirectionEnum {

        /// <remarks/>
        againstLinearReferencingDirection,

        /// <remarks/>
        bothDirections,

        /// <remarks/>
        withLinearReferencingDirection,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TrafficConstrictionTypeEnum {

        /// <remarks/>
        lanesBlocked,

        /// <remarks/>
        roadBlocked,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum AccidentTypeEnum {

        /// <remarks/>
        accidentInvolvingBuses,

        /// <remarks/>
        accidentInvolvingHazardousMaterials,

        /// <remarks/>
        accidentInvolvingHeavyLorries,

        /// <remarks/>
        chemicalSpillageAccident,

        /// <remarks/>
        earlierAccident,

        /// <remarks/>
        fuelSpillageAccident,

        /// <remarks/>
        jackknifedArticulatedLorry,

        /// <remarks/>
        jackknifedCaravan,

        /// <remarks/>
        jackknifedTrailer,

        /// <remarks/>
        multivehicleAccident,

        /// <remarks/>
        oilSpillageAccident,

        /// <remarks/>
        overturnedHeavyLorry,

        /// <remarks/>
        overturnedVehicle,

        /// <remarks/>
        secondaryAccident,

        /// <remarks/>
        seriousAccident,

        /// <remarks/>
        vehicleSpunAround,

        /// <remarks/>
        other,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum AnimalPresenceTypeEnum {

        /// <remarks/>
        animalsOnTheRoad,

        /// <remarks/>
        herdOfAnimalsOnTheRoad,

        /// <remarks/>
        largeAnimalsOnTheRoad,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum AuthorityOperationTypeEnum {

        /// <remarks/>
        accidentInvestigationWork,

        /// <remarks/>
        civilEmergency,

        /// <remarks/>
        policeCheckPoint,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum CarParkStatusEnum {

        /// <remarks/>
        allCarParksFull,

        /// <remarks/>
        carParkFull,

        /// <remarks/>
        enoughSpacesAvailable,

        /// <remarks/>
        multiStoryCarParksFull,

        /// <remarks/>
        noMoreParkingSpacesAvailable,

        /// <remarks/>
        noParkAndRideInformation,

        /// <remarks/>
        noParkingAllowed,

        /// <remarks/>
        noParkingInformationAvailable,

        /// <remarks/>
        normalParkingRestrictionsLifted,

        /// <remarks/>
        onlyAFewSpacesAvailable,

        /// <remarks/>
        parkAndRideServiceNotOperating,

        /// <remarks/>
        parkAndRideServiceOperating,

        /// <remarks/>
        specialParkingRestrictionsInForce,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ConstructionWorkTypeEnum {

        /// <remarks/>
        blastingWork,

        /// <remarks/>
        constructionWork,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum DelaysTypeEnum {

        /// <remarks/>
        delays,

        /// <remarks/>
        delaysOfUncertainDuration,

        /// <remarks/>
        longDelays,

        /// <remarks/>
        veryLongDelays,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum DisturbanceActivityTypeEnum {

        /// <remarks/>
        airRaid,

        /// <remarks/>
        bombAlert,

        /// <remarks/>
        crowd,

        /// <remarks/>
        demonstration,

        /// <remarks/>
        evacuation,

        /// <remarks/>
        gunfireOnRoadway,

        /// <remarks/>
        march,

        /// <remarks/>
        publicDisturbance,

        /// <remarks/>
        securityAlert,

        /// <remarks/>
        securityIncident,

        /// <remarks/>
        sightseersObstructingAccess,

        /// <remarks/>
        strike,

        /// <remarks/>
        terroristIncident,

        /// <remarks/>
        other,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum DrivingConditionTypeEnum {

        /// <remarks/>
        hazardous,

        /// <remarks/>
        passableWithCare,

        /// <remarks/>
        veryHazardous,

        /// <remarks/>
        other,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum EnvironmentalObstructionTypeEnum {

        /// <remarks/>
        avalanches,

        /// <remarks/>
        earthquakeDamage,

        /// <remarks/>
        fallenTrees,

        /// <remarks/>
        flashFloods,

        /// <remarks/>
        flooding,

        /// <remarks/>
        grassFire,

        /// <remarks/>
        landslips,

        /// <remarks/>
        mudSlide,

        /// <remarks/>
        rockfalls,

        /// <remarks/>
        seriousFire,

        /// <remarks/>
        sewerOverflow,

        /// <remarks/>
        stormDamage,

        /// <remarks/>
        subsidence,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum EquipmentOrSystemFaultTypeEnum {

        /// <remarks/>
        notWorking,

        /// <remarks/>
        workingIncorrectly,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum EquipmentOrSystemTypeEnum {

        /// <remarks/>
        emergencyRoadsideTelephones,

        /// <remarks/>
        laneControlSigns,

        /// <remarks/>
        levelCrossing,

        /// <remarks/>
        rampControls,

        /// <remarks/>
        temporaryTrafficLights,

        /// <remarks/>
        trafficLightSets,

        /// <remarks/>
        trafficSignals,

        /// <remarks/>
        tunnelVentilation,

        /// <remarks/>
        variableMessageSigns,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum GeneralNetworkManagementTypeEnum {

        /// <remarks/>
        convoyService,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum InfrastructureDamageTypeEnum {

        /// <remarks/>
        burstPipe,

        /// <remarks/>
        burstWaterMain,

        /// <remarks/>
        collapsedSewer,

        /// <remarks/>
        fallenPowerCables,

        /// <remarks/>
        gasLeak,
    }

    /// <summary>
    /// The code only writes the first member (value 0).
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum MaintenanceVehicleActionsEnum {

        /// <remarks/>
        maintenanceVehicleMergingIntoTrafficFlow,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TrafficTrendTypeEnum {

        /// <remarks/>
        trafficBuildingUp,

        /// <remarks/>
        trafficEasing,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TransitServiceInformationEnum {

        /// <remarks/>
        cancellations,

        /// <remarks/>
        delayedUntilFurtherNotice,

        /// <remarks/>
        freeShuttleServiceOperating,

        /// <remarks/>
        irregularServiceDelays,

        /// <remarks/>
        serviceFullyBooked,

        /// <remarks/>
        serviceNotOperating,

        /// <remarks/>
        serviceNotOperatingSubstituteServiceAvailable,

        /// <remarks/>
        serviceSuspended,

        /// <remarks/>
        serviceWithdrawn,

        /// <remarks/>
        shuttleServiceOperating,

        /// <remarks/>
        other,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum VehicleEquipmentEnum {

        /// <remarks/>
        snowTyresInUse,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum VehicleObstructionTypeEnum {

        /// <remarks/>
        abnormalLoad,

        /// <remarks/>
        brokenDownBus,

        /// <remarks/>
        brokenDownHeavyLorry,

        /// <remarks/>
        brokenDownVehicle,

        /// <remarks/>
        convoy,

        /// <remarks/>
        dangerousSlowMovingVehicle,

        /// <remarks/>
        emergencyVehicle,

        /// <remarks/>
        highSpeedEmergencyVehicle,

        /// <remarks/>
        longLoad,

        /// <remarks/>
        militaryConvoy,

        /// <remarks/>
        overheightVehicle,

        /// <remarks/>
        prohibitedVehicleOnTheRoadway,

        /// <remarks/>
        saltingOrGrittingVehicleInUse,

        /// <remarks/>
        slowMovingMaintenanceVehicle,

        /// <remarks/>
        slowVehicle,

        /// <remarks/>
        trackLayingVehicle,

        /// <remarks/>
        vehicleCarryingHazardousMaterials,

        /// <remarks/>
        vehicleOnFire,

        /// <remarks/>
        vehicleOnWrongCarriageway,

        /// <remarks/>
        vehicleWithOverheightLoad,

        /// <remarks/>
        vehicleWithOverwideLoad,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum WeatherRelatedRoadConditionTypeEnum {

        /// <remarks/>
        deepSnow,

        /// <remarks/>
        freezingRain,

        /// <remarks/>
        freshSnow,

        /// <remarks/>
        ice,

        /// <remarks/>
        iceBuildUp,

        /// <remarks/>
        icyPatches,

        /// <remarks/>
        packedSnow,

        /// <remarks/>
        slipperyRoad,

        /// <remarks/>
        slushOnRoad,

        /// <remarks/>
        snowDrifts,

        /// <remarks/>
        snowOnTheRoad,

        /// <remarks/>
        surfaceWater,

        /// <remarks/>
        wetAndIcyRoad,
    }

    /// <summary>
    /// doNoUseStudTyres is spelled as the code uses it.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum WinterEquipmentManagementTypeEnum {

        /// <remarks/>
        doNoUseStudTyres,

        /// <remarks/>
        useSnowChains,

        /// <remarks/>
        useSnowTyres,

        /// <remarks/>
        winterEquipmentOnBoardRequired,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum DayEnum {

        /// <remarks/>
        monday,

        /// <remarks/>
        tuesday,

        /// <remarks/>
        wednesday,

        /// <remarks/>
        thursday,

        /// <remarks/>
        friday,

        /// <remarks/>
        saturday,

        /// <remarks/>
        sunday,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum WeekOfMonthEnum {

        /// <remarks/>
        firstWeekOfMonth,

        /// <remarks/>
        secondWeekOfMonth,

        /// <remarks/>
        thirdWeekOfMonth,

        /// <remarks/>
        fourthWeekOfMonth,

        /// <remarks/>
        fifthWeekOfMonth,
    }
}
