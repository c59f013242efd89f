namespace TelroNia {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum NonWeatherRelatedRoadConditionTypeEnum {
        
        /// <remarks/>
        dieselOnRoad,
        
        /// <remarks/>
        leavesOnRoad,
        
        /// <remarks/>
        looseChippings,
        
        /// <remarks/>
        looseSandOnRoad,
        
        /// <remarks/>
        mudOnRoad,
        
        /// <remarks/>
        oilOnRoad,
        
        /// <remarks/>
        petrolOnRoad,
        
        /// <remarks/>
        roadSurfaceInPoorCondition,
        
        /// <remarks/>
        slipperyRoad,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PoorEnvironmentTypeEnum {
        
        /// <remarks/>
        badWeather,
        
        /// <remarks/>
        blizzard,
        
        /// <remarks/>
        blowingDust,
        
        /// <remarks/>
        blowingSnow,
        
        /// <remarks/>
        crosswinds,
        
        /// <remarks/>
        damagingHail,
        
        /// <remarks/>
        denseFog,
        
        /// <remarks/>
        eclipse,
        
        /// <remarks/>
        extremeCold,
        
        /// <remarks/>
        extremeHeat,
        
        /// <remarks/>
        fog,
        
        /// <remarks/>
        freezingFog,
        
        /// <remarks/>
        frost,
        
        /// <remarks/>
        gales,
        
        /// <remarks/>
        gustyWinds,
        
        /// <remarks/>
        hail,
        
        /// <remarks/>
        heavyFrost,
        
        /// <remarks/>
        heavyRain,
        
        /// <remarks/>
        heavySnowfall,
        
        /// <remarks/>
        hurricaneForceWinds,
        
        /// <remarks/>
        lowSunGlare,
        
        /// <remarks/>
        moderateFog,
        
        /// <remarks/>
        ozonePollution,
        
        /// <remarks/>
        pollution,
        
        /// <remarks/>
        patchyFog,
        
        /// <remarks/>
        precipitationInTheArea,
        
        /// <remarks/>
        rain,
        
        /// <remarks/>
        rainChangingToSnow,
        
        /// <remarks/>
        sandStorms,
        
        /// <remarks/>
        severeExhaustPollution,
        
        /// <remarks/>
        severeSmog,
        
        /// <remarks/>
        showers,
        
        /// <remarks/>
        sleet,
        
        /// <remarks/>
        smogAlert,
        
        /// <remarks/>
        smokeHazard,
        
        /// <remarks/>
        snowChangingToRain,
        
        /// <remarks/>
        snowfall,
        
        /// <remarks/>
        sprayHazard,
        
        /// <remarks/>
        stormForceWinds,
        
        /// <remarks/>
        strongGustsOfWind,
        
        /// <remarks/>
        strongWinds,
        
        /// <remarks/>
        swarmsOfInsects,
        
        /// <remarks/>
        temperatureFalling,
        
        /// <remarks/>
        thunderstorms,
        
        /// <remarks/>
        tornadoes,
        
        /// <remarks/>
        veryStrongGustsOfWind,
        
        /// <remarks/>
        visibilityReduced,
        
        /// <remarks/>
        whiteOut,
        
        /// <remarks/>
        winterStorm,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PlacesEnum {
        
        /// <remarks/>
        aroundBendsInTheRoad,
        
        /// <remarks/>
        atCustomsPosts,
        
        /// <remarks/>
        atHighAltitudes,
        
        /// <remarks/>
        atTollPlazas,
        
        /// <remarks/>
        inBuiltUpAreas,
        
        /// <remarks/>
        inContraflowSections,
        
        /// <remarks/>
        inForestedAreas,
        
        /// <remarks/>
        inGalleries,
        
        /// <remarks/>
        inLowLyingAreas,
        
        /// <remarks/>
        inRoadworksAreas,
        
        /// <remarks/>
        inRuralAreas,
        
        /// <remarks/>
        inShadedAreas,
        
        /// <remarks/>
        inTheCityCentre,
        
        /// <remarks/>
        inTheInnerCityAreas,
        
        /// <remarks/>
        inTunnels,
        
        /// <remarks/>
        onBridges,
        
        /// <remarks/>
        onDownHillSections,
        
        /// <remarks/>
        onDualCarriagewaySections,
        
        /// <remarks/>
        onElevatedSections,
        
        /// <remarks/>
        onEnteringOrLeavingTunnels,
        
        /// <remarks/>
        onEnteringTheCountry,
        
        /// <remarks/>
        onFlyovers,
        
        /// <remarks/>
        onLeavingTheCountry,
        
        /// <remarks/>
        onMotorways,
        
        /// <remarks/>
        onNonMotorways,
        
        /// <remarks/>
        onPasses,
        
        /// <remarks/>
        onRoundabouts,
        
        /// <remarks/>
        onSingleCarriagewaySections,
        
        /// <remarks/>
        onSlipRoads,
        
        /// <remarks/>
        onUndergroundSections,
        
        /// <remarks/>
        onUnderpasses,
        
        /// <remarks/>
        onUpHillSections,
        
        /// <remarks/>
        overTheCrestOfHills,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum ObstructionTypeEnum {
        
        /// <remarks/>
        airCrash,
        
        /// <remarks/>
        childrenOnRoadway,
        
        /// <remarks/>
        clearanceWork,
        
        /// <remarks/>
        craneOperating,
        
        /// <remarks/>
        cyclistsOnRoadway,
        
        /// <remarks/>
        debris,
        
        /// <remarks/>
        explosion,
        
        /// <remarks/>
        explosionHazard,
        
        /// <remarks/>
        hazardsOnTheRoad,
        
        /// <remarks/>
        highSpeedChase,
        
        /// <remarks/>
        houseFire,
        
        /// <remarks/>
        incident,
        
        /// <remarks/>
        industrialAccident,
        
        /// <remarks/>
        objectOnTheRoad,
        
        /// <remarks/>
        objectsFallingFromMovingVehicle,
        
        /// <remarks/>
        obstructionOnTheRoad,
        
        /// <remarks/>
        peopleOnRoadway,
        
        /// <remarks/>
        railCrash,
        
        /// <remarks/>
        recklessDriver,
        
        /// <remarks/>
        rescueAndRecoveryWork,
        
        /// <remarks/>
        severeFrostDamagedRoadway,
        
        /// <remarks/>
        shedLoad,
        
        /// <remarks/>
        snowAndIceDebris,
        
        /// <remarks/>
        spillageOccurringFromMovingVehicle,
        
        /// <remarks/>
        spillageOnTheRoad,
        
        /// <remarks/>
        unprotectedAccidentArea,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum OperatingModeEnum {
        
        /// <remarks/>
        operatingMode0,
        
        /// <remarks/>
        operatingMode1,
        
        /// <remarks/>
        operatingMode2,
        
        /// <remarks/>
        operatingMode3,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PhysicalMountingEnum {
        
        /// <remarks/>
        centralReservationMounted,
        
        /// <remarks/>
        gantryMounted,
        
        /// <remarks/>
        overheadBridgeMounted,
        
        /// <remarks/>
        roadsideCantileverMounted,
        
        /// <remarks/>
        roadsideMounted,
        
        /// <remarks/>
        trailerMounted,
        
        /// <remarks/>
        tunnelEntranceMounted,
        
        /// <remarks/>
        vehicleMounted,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum MobilityEnum {
        
        /// <remarks/>
        mobile,
        
        /// <remarks/>
        stationary,
        
        /// <remarks/>
        unknown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PollutantTypeEnum {
        
        /// <remarks/>
        benzeneTolueneXylene,
        
        /// <remarks/>
        carbonMonoxide,
        
        /// <remarks/>
        lead,
        
        /// <remarks/>
        methane,
        
        /// <remarks/>
        nitricOxide,
        
        /// <remarks/>
        nitrogenDioxide,
        
        /// <remarks/>
        nitrogenMonoxide,
        
        /// <remarks/>
        nitrogenOxides,
        
        /// <remarks/>
        nonMethaneHydrocarbons,
        
        /// <remarks/>
        ozone,
        
        /// <remarks/>
        particulates10,
        
        /// <remarks/>
        polycyclicAromaticHydrocarbons,
        
        /// <remarks/>
        primaryParticulate,
        
        /// <remarks/>
        sulphurDioxide,
        
        /// <remarks/>
        totalHydrocarbons,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PositionAbsoluteEnum {
        
        /// <remarks/>
        onLeft,
        
        /// <remarks/>
        onRight,
        
        /// <remarks/>
        atTop,
        
        /// <remarks/>
        atBottom,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PositionRelativeEnum {
        
        /// <remarks/>
        above,
        
        /// <remarks/>
        below,
        
        /// <remarks/>
        toTheLeft,
        
        /// <remarks/>
        toTheRight,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PersonCategoryEnum {
        
        /// <remarks/>
        adult,
        
        /// <remarks/>
        child,
        
        /// <remarks/>
        emergencyServicesPerson,
        
        /// <remarks/>
        fireman,
        
        /// <remarks/>
        infant,
        
        /// <remarks/>
        medicalStaff,
        
        /// <remarks/>
        memberOfThePublic,
        
        /// <remarks/>
        policeman,
        
        /// <remarks/>
        politician,
        
        /// <remarks/>
        publicTransportPassenger,
        
        /// <remarks/>
        sickPerson,
        
        /// <remarks/>
        trafficOfficer,
        
        /// <remarks/>
        trafficWarden,
        
        /// <remarks/>
        veryImportantPerson,
    }
}
