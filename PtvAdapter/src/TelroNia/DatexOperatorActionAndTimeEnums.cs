namespace TelroNia {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum RoadOrCarriagewayOrLaneManagementTypeEnum {
        
        /// <remarks/>
        carPoolLaneInOperation,
        
        /// <remarks/>
        carriagewayClosures,
        
        /// <remarks/>
        clearALaneForEmergencyVehicles,
        
        /// <remarks/>
        clearALaneForSnowploughsAndGrittingVehicles,
        
        /// <remarks/>
        closedPermanentlyForTheWinter,
        
        /// <remarks/>
        contraflow,
        
        /// <remarks/>
        doNotUseSpecifiedLanesOrCarriageways,
        
        /// <remarks/>
        hardShoulderRunningInOperation,
        
        /// <remarks/>
        heightRestrictionInOperation,
        
        /// <remarks/>
        intermittentShortTermClosures,
        
        /// <remarks/>
        keepToTheLeft,
        
        /// <remarks/>
        keepToTheRight,
        
        /// <remarks/>
        laneClosures,
        
        /// <remarks/>
        lanesDeviated,
        
        /// <remarks/>
        narrowLanes,
        
        /// <remarks/>
        newRoadworksLayout,
        
        /// <remarks/>
        overnightClosures,
        
        /// <remarks/>
        roadCleared,
        
        /// <remarks/>
        roadClosed,
        
        /// <remarks/>
        rollingRoadBlock,
        
        /// <remarks/>
        rushHourLaneInOperation,
        
        /// <remarks/>
        singleAlternateLineTraffic,
        
        /// <remarks/>
        tidalFlowLaneInOperation,
        
        /// <remarks/>
        turnAroundInOperation,
        
        /// <remarks/>
        useOfSpecifiedLanesOrCarriagewaysAllowed,
        
        /// <remarks/>
        useSpecifiedLanesOrCarriageways,
        
        /// <remarks/>
        vehicleStorageInOperation,
        
        /// <remarks/>
        weightRestrictionInOperation,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum OperatorActionOriginEnum {
        
        /// <remarks/>
        external,
        
        /// <remarks/>
        @internal,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum OperatorActionStatusEnum {
        
        /// <remarks/>
        requested,
        
        /// <remarks/>
        approved,
        
        /// <remarks/>
        beingImplemented,
        
        /// <remarks/>
        implemented,
        
        /// <remarks/>
        rejected,
        
        /// <remarks/>
        terminationRequested,
        
        /// <remarks/>
        beingTerminated,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PublicEventTypeEnum {
        
        /// <remarks/>
        agriculturalShow,
        
        /// <remarks/>
        airShow,
        
        /// <remarks/>
        athleticsMeeting,
        
        /// <remarks/>
        commercialEvent,
        
        /// <remarks/>
        culturalEvent,
        
        /// <remarks/>
        ballGame,
        
        /// <remarks/>
        baseballGame,
        
        /// <remarks/>
        basketballGame,
        
        /// <remarks/>
        bicycleRace,
        
        /// <remarks/>
        boatRace,
        
        /// <remarks/>
        boatShow,
        
        /// <remarks/>
        boxingTournament,
        
        /// <remarks/>
        bullFight,
        
        /// <remarks/>
        ceremonialEvent,
        
        /// <remarks/>
        concert,
        
        /// <remarks/>
        cricketMatch,
        
        /// <remarks/>
        exhibition,
        
        /// <remarks/>
        fair,
        
        /// <remarks/>
        festival,
        
        /// <remarks/>
        filmTVMaking,
        
        /// <remarks/>
        footballMatch,
        
        /// <remarks/>
        funfair,
        
        /// <remarks/>
        gardeningOrFlowerShow,
        
        /// <remarks/>
        golfTournament,
        
        /// <remarks/>
        hockeyGame,
        
        /// <remarks/>
        horseRaceMeeting,
        
        /// <remarks/>
        internationalSportsMeeting,
        
        /// <remarks/>
        majorEvent,
        
        /// <remarks/>
        marathon,
        
        /// <remarks/>
        market,
        
        /// <remarks/>
        match,
        
        /// <remarks/>
        motorShow,
        
        /// <remarks/>
        motorSportRaceMeeting,
        
        /// <remarks/>
        parade,
        
        /// <remarks/>
        procession,
        
        /// <remarks/>
        raceMeeting,
        
        /// <remarks/>
        rugbyMatch,
        
        /// <remarks/>
        severalMajorEvents,
        
        /// <remarks/>
        show,
        
        /// <remarks/>
        showJumping,
        
        /// <remarks/>
        sportsMeeting,
        
        /// <remarks/>
        stateOccasion,
        
        /// <remarks/>
        tennisTournament,
        
        /// <remarks/>
        tournament,
        
        /// <remarks/>
        tradeFair,
        
        /// <remarks/>
        waterSportsMeeting,
        
        /// <remarks/>
        winterSportsMeeting,
        
        /// <remarks/>
        other,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum PublicHolidayTypeEnum {
        
        /// <remarks/>
        betweenChristmasAndNewYear,
        
        /// <remarks/>
        boxingDay,
        
        /// <remarks/>
        bridgeHoliday,
        
        /// <remarks/>
        christmasEve,
        
        /// <remarks/>
        christmasDayAndBoxingDay,
        
        /// <remarks/>
        christmasHolidayPeriod,
        
        /// <remarks/>
        dayFollowingPublicHoliday,
        
        /// <remarks/>
        easterFridayHoliday,
        
        /// <remarks/>
        easterHolidayPeriod,
        
        /// <remarks/>
        easterMondayHoliday,
        
        /// <remarks/>
        easterSaturday,
        
        /// <remarks/>
        easterSunday,
        
        /// <remarks/>
        eveOfPublicHoliday,
        
        /// <remarks/>
        inLieuOfPublicHoliday,
        
        /// <remarks/>
        january2ndHoliday,
        
        /// <remarks/>
        newYearsDay,
        
        /// <remarks/>
        newYearsEve,
        
        /// <remarks/>
        notPublicHoliday,
        
        /// <remarks/>
        publicHoliday,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum MonthOfYearEnum {
        
        /// <remarks/>
        january,
        
        /// <remarks/>
        february,
        
        /// <remarks/>
        march,
        
        /// <remarks/>
        april,
        
        /// <remarks/>
        may,
        
        /// <remarks/>
        june,
        
        /// <remarks/>
        july,
        
        /// <remarks/>
        august,
        
        /// <remarks/>
        september,
        
        /// <remarks/>
        october,
        
        /// <remarks/>
        november,
        
        /// <remarks/>
        december,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum TimePrecisionEnum {
        
        /// <remarks/>
        tenthsOfSecond,
        
        /// <remarks/>
        second,
        
        /// <remarks/>
        minute,
        
        /// <remarks/>
        quarterHour,
        
        /// <remarks/>
        halfHour,
        
        /// <remarks/>
        hour,
    }
}
