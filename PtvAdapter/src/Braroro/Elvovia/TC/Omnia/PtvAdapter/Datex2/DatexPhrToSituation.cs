/*
 * Turns short phrase codes into newly built SituationRecord subtypes from the TelroNia model.
 * There is one static method per code family. Each method is a single switch on the exact code
 * string: a matching case creates a record and fills only the enum or text fields that set that
 * code apart, and any string that matches no case falls to a default. Fifteen of the eighteen
 * methods fall back to a GeneralObstruction marked incident, Accident falls back to an Accident of
 * type other, and Ctt and ActionVS return null. Nothing is stored between calls, so the methods
 * can be called in any order and every non-null result is a new object the caller owns.
 */
using TelroNia;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    /// <summary>
    /// Holds no fields. The caller chooses the family method, and the same code can give a
    /// different record type depending on which method is called. For example, CAN gives an
    /// OperatorAction in most methods, but an Accident in Accident, a DisturbanceActivity in
    /// Activity and a TransitInformation in TransitInformation. Code that detects cancellations
    /// therefore has to know which method produced the record.
    /// </summary>
    internal static class DatexPhrToSituation
    {
        /// <summary>
        /// Maps lane, carriageway and roadside-service codes. The runtime type of the result
        /// depends on the code: usually RoadOrCarriagewayOrLaneManagement, but COW gives
        /// GeneralNetworkManagement, SAB, SAO, SFC and SRC give RoadsideServiceDisruption, and RCB
        /// and CAN give OperatorAction. Anything else, including null, becomes a GeneralObstruction
        /// incident. A null argument matches no case label, so it reaches default instead of
        /// throwing.
        /// </summary>
        public static SituationRecord RoadOrCarriageway(string datexPhr)
        {
            // A switch on a string compares for exact, case-sensitive equality. A code such as
            // lcs, or LCS with a trailing space, takes the default branch and comes back as an
            // incident obstruction.
            switch (datexPhr)
            {
                // LCS is the only code in this method that gives carriagewayClosures. Unlike the
                // lane codes that follow, it attaches no Impact, so the record's impact stays
                // unset.
                case "LCS":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.carriagewayClosures
                    };
                // LCA and the thirteen codes after it, up to LC3, all build the same record:
                // laneClosures plus an Impact whose trafficConstrictionType is lanesBlocked, with
                // its Specified flag set. A consumer cannot tell these fourteen codes apart from
                // the result alone.
                case "LCA":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Same output as LCA. A new Impact is allocated on each call, so two returned
                // records never share a nested object, and changing one record's impact leaves the
                // others untouched.
                case "LCB":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Same laneClosures record with a lanesBlocked Impact as LCA. Setting
                // trafficConstrictionTypeSpecified to true is what marks the constriction value as
                // present. Without it, code that honours Specified flags would treat the enum as
                // absent.
                case "LCD":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA. Only the case label differs, so adding another lane code that
                // means the same can follow this pattern.
                case "LCE":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCH":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA. Case order in the switch does not matter, because each label
                // is a distinct constant and only one can match.
                case "LCC":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCL":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCR":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCP":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCT":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Identical to LCA: laneClosures with a lanesBlocked Impact.
                case "LCV":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // LC1, LC2 and LC3 are matched as whole strings. The digit is not parsed, so no
                // lane count reaches the record and all three give the same output as LCA.
                case "LC1":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Same as LC1. No lane number is carried into the result.
                case "LC2":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // Same as LC1. This is the last of the fourteen codes that give laneClosures with
                // a lanesBlocked Impact.
                case "LC3":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures,
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // RCA also gives laneClosures but sets no impact, so, unlike the LC codes above,
                // no lanesBlocked constriction is reported for it.
                case "RCA":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures
                    };
                // RCD gives roadClosed with no Impact. The separate RCB code below reports a
                // blocked road through an OperatorAction instead.
                case "RCD":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadClosed
                    };
                // NLS sets narrowLanes. Only the management type is filled; no Impact is attached.
                case "NLS":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.narrowLanes
                    };
                // RET is expressed as the lane-management type weightRestrictionInOperation. No
                // vehicle characteristics are attached, so no weight limit value is carried.
                case "RET":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.weightRestrictionInOperation
                    };
                // RIN sets intermittentShortTermClosures, with no timing details attached.
                case "RIN":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.intermittentShortTermClosures
                    };
                // COW leaves the lane-management family and returns a GeneralNetworkManagement
                // with convoyService. PoorEnvironment maps COW to the same record.
                case "COW":
                    return new GeneralNetworkManagement()
                    {
                        generalNetworkManagementType = GeneralNetworkManagementTypeEnum.convoyService
                    };
                // CON sets overnightClosures. Only the type is set, so no validity period travels
                // with it.
                case "CON":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.overnightClosures
                    };
                // CPW sets closedPermanentlyForTheWinter. The enum value is wrapped onto its own
                // line only because of its length.
                case "CPW":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType =
                            RoadOrCarriagewayOrLaneManagementTypeEnum.closedPermanentlyForTheWinter
                    };
                // RCT sets roadCleared. Obstruction maps RCL to the same roadCleared value.
                case "RCT":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadCleared
                    };
                // CTR sets contraflow, with no Impact attached.
                case "CTR":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.contraflow
                    };
                // CAA sets carPoolLaneInOperation.
                case "CAA":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.carPoolLaneInOperation
                    };
                // The four service-area codes each build a RoadsideServiceDisruption. Its type
                // field is an array, and here it is given exactly one element, so a consumer
                // reading it sees an array of length 1 holding serviceAreaBusy for SAB.
                case "SAB":
                    // The record is built with separate statements instead of an object
                    // initializer. The result is the same; the local only holds the object until
                    // it is returned, and its name does not affect the output.
                    RoadsideServiceDisruption roadsideServiceDisruptionAbnormalCapacity = new RoadsideServiceDisruption();
                    roadsideServiceDisruptionAbnormalCapacity.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[]
                    {
                        RoadsideServiceDisruptionTypeEnum.serviceAreaBusy
                    };
                    return roadsideServiceDisruptionAbnormalCapacity;
                // SAO builds a one-element disruption array holding
                // serviceAreaOvercrowdedDriveToAnotherServiceArea.
                case "SAO":
                    RoadsideServiceDisruption roadsideServiceDisruptionOutsideSa = new RoadsideServiceDisruption();
                    roadsideServiceDisruptionOutsideSa.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[]
                    {
                        RoadsideServiceDisruptionTypeEnum.serviceAreaOvercrowdedDriveToAnotherServiceArea
                    };
                    return roadsideServiceDisruptionOutsideSa;
                // SFC builds a one-element disruption array holding serviceAreaFuelStationClosed.
                case "SFC":
                    RoadsideServiceDisruption roadsideServiceDisruptionOutAreaRefueling = new RoadsideServiceDisruption();
                    roadsideServiceDisruptionOutAreaRefueling.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[]
                    {
                        RoadsideServiceDisruptionTypeEnum.serviceAreaFuelStationClosed
                    };
                    return roadsideServiceDisruptionOutAreaRefueling;
                // SRC builds a one-element disruption array holding serviceAreaRestaurantClosed.
                case "SRC":
                    RoadsideServiceDisruption roadsideServiceDisruptionClosedServiceArea = new RoadsideServiceDisruption();
                    roadsideServiceDisruptionClosedServiceArea.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[]
                    {
                        RoadsideServiceDisruptionTypeEnum.serviceAreaRestaurantClosed
                    };
                    return roadsideServiceDisruptionClosedServiceArea;
                // RCB gives an OperatorAction, not a lane-management record. It carries only an
                // Impact with roadBlocked and its Specified flag, and leaves actionPlanIdentifier
                // unset, which is how it differs from the CAN result below.
                case "RCB":
                    return new OperatorAction()
                    {
                        impact = new Impact()
                        {
                            trafficConstrictionType = TrafficConstrictionTypeEnum.roadBlocked,
                            trafficConstrictionTypeSpecified = true
                        }
                    };
                // CAN marks a cancellation by putting the literal text message cancelled, in lower
                // case, into actionPlanIdentifier. Rou, General, Ctt, ActionVS and ActionPlan
                // write Message cancelled with a capital M, so any check on this text must allow
                // for both spellings.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // Every unmatched code, and null, ends here with a GeneralObstruction whose
                // one-element obstructionType array holds incident. The lane-management
                // information is lost, but the caller always gets a non-null record.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps equipment codes mostly to EquipmentOrSystemFault, pairing a fault kind (notWorking
        /// or workingIncorrectly) with the faulty system. Several systems appear with both kinds,
        /// for example VNW and VWI for variableMessageSigns. CAN and IAV become OperatorAction
        /// records carrying text, MSR and TSR become MaintenanceWorks, and unknown codes or null
        /// give the incident GeneralObstruction.
        /// </summary>
        public static SituationRecord Equipment(string datexPhr)
        {
            // Exact, case-sensitive matching, as in the other methods. Only the listed codes
            // produce fault records.
            switch (datexPhr)
            {
                // TSC reports trafficSignals as workingIncorrectly. TCC below is the notWorking
                // counterpart for the same system.
                case "TSC":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficSignals
                    };
                // TVX is the only code here for tunnelVentilation, and it is always reported as
                // notWorking.
                case "TVX":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.tunnelVentilation
                    };
                // TWI reports temporaryTrafficLights as workingIncorrectly. TNW is the notWorking
                // counterpart.
                case "TWI":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.temporaryTrafficLights
                    };
                // VNW gives variableMessageSigns with notWorking. VWI next differs only in the
                // fault kind.
                case "VNW":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.variableMessageSigns
                    };
                // VWI gives variableMessageSigns with workingIncorrectly.
                case "VWI":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.variableMessageSigns
                    };
                // COO reports emergencyRoadsideTelephones as notWorking. NOO below builds exactly
                // the same record, so the two codes cannot be told apart from the result.
                case "COO":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.emergencyRoadsideTelephones
                    };
                // LCF is the only level-crossing code and reports workingIncorrectly. There is no
                // notWorking variant in this method.
                case "LCF":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.levelCrossing
                    };
                // NOO gives the same emergencyRoadsideTelephones notWorking record as COO.
                case "NOO":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.emergencyRoadsideTelephones
                    };
                // TNW reports temporaryTrafficLights as notWorking, pairing with TWI.
                case "TNW":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.temporaryTrafficLights
                    };
                // TLI reports trafficLightSets as workingIncorrectly. trafficLightSets is a
                // different enum member from trafficSignals used by TSC and TCC.
                case "TLI":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficLightSets
                    };
                // TCC reports trafficSignals as notWorking, pairing with TSC.
                case "TCC":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficSignals
                    };
                // SWI reports laneControlSigns as workingIncorrectly.
                case "SWI":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.laneControlSigns
                    };
                // SNW reports laneControlSigns as notWorking.
                case "SNW":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.laneControlSigns
                    };
                // RCI reports rampControls as workingIncorrectly.
                case "RCI":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.rampControls
                    };
                // RNW reports rampControls as notWorking.
                case "RNW":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.rampControls
                    };
                // TLO reports trafficLightSets as notWorking, pairing with TLI.
                case "TLO":
                    return new EquipmentOrSystemFault()
                    {
                        equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking,
                        faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficLightSets
                    };
                // The cancellation record uses lower-case message cancelled text, matching
                // RoadOrCarriageway.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // IAV is not a fault. It returns an OperatorAction whose actionPlanIdentifier
                // holds Information available, whereas the Information method answers IAV with a
                // TransitInformation carrying lower-case text.
                case "IAV":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Information available"
                    };
                // MSR becomes a MaintenanceWorks with a one-element roadMaintenanceType array
                // holding repairWork. No faulty equipment type is recorded.
                case "MSR":
                    MaintenanceWorks workWithInformation = new MaintenanceWorks();
                    workWithInformation.roadMaintenanceType = new[]
                    {
                        RoadMaintenanceTypeEnum.repairWork
                    };
                    return workWithInformation;
                // TSR builds a record identical to MSR's; only the local variable name differs,
                // and that has no effect on the output.
                case "TSR":
                    MaintenanceWorks trafficSignalOutOfService = new MaintenanceWorks();
                    trafficSignalOutOfService.roadMaintenanceType = new[]
                    {
                        RoadMaintenanceTypeEnum.repairWork
                    };
                    return trafficSignalOutOfService;
                // Unknown equipment codes get the generic incident obstruction, the same fallback
                // as the lane method.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps availability and status messages. Apart from cancellation and one car-park code,
        /// these become TransitInformation records whose only content is a fixed English phrase in
        /// journeyReference. That field is used here to carry message text, not a journey
        /// identifier, so consumers that read it as a reference will see these phrases.
        /// </summary>
        public static SituationRecord Information(string datexPhr)
        {
            switch (datexPhr)
            {
                // CAN becomes the usual OperatorAction with lower-case message cancelled text.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // IAV writes information available into journeyReference of a TransitInformation.
                // No transitServiceInformation value is set.
                case "IAV":
                    return new TransitInformation()
                    {
                        journeyReference = "information available"
                    };
                // NIA writes no information available into journeyReference, the negative
                // counterpart of IAV.
                case "NIA":
                    return new TransitInformation()
                    {
                        journeyReference = "no information available"
                    };
                // PRX is the one code here that gives a CarParks record, using
                // noParkAndRideInformation with its Specified flag. CarParks maps PRX to the same
                // value.
                case "PRX":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noParkAndRideInformation,
                        carParkStatusSpecified = true
                    };
                // TXN stores no new traffic information available as text.
                case "TXN":
                    return new TransitInformation()
                    {
                        journeyReference = "no new traffic information available"
                    };
                // TXP stores no public transport information available as text.
                case "TXP":
                    return new TransitInformation()
                    {
                        journeyReference = "no public transport information available"
                    };
                // TXV stores information is no longer valid as text. Nothing in the record marks
                // it as a cancellation, unlike CAN.
                case "TXV":
                    return new TransitInformation()
                    {
                        journeyReference = "information is no longer valid"
                    };
                // Unmatched codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }
        /// <summary>
        /// Maps traffic-flow codes to AbnormalTraffic. Each case sets exactly one of three separate
        /// fields, abnormalTrafficType, relativeTrafficFlow or trafficTrendType, together with that
        /// field's Specified flag, and leaves the other two unset. A consumer therefore has to
        /// check all three Specified flags to find out which kind of statement a record makes.
        /// </summary>
        public static SituationRecord Abnormal(string datexPhr)
        {
            // Exact, case-sensitive string match; null goes to default.
            switch (datexPhr)
            {
                // The LS codes are listed out of numeric order and map as follows: LS2
                // queuingTraffic, LS3 slowTraffic, LS1 stationaryTraffic, LS0
                // unspecifiedAbnormalTraffic, LS4 heavyTraffic. Only the label decides the result,
                // so reordering the cases does not change anything.
                case "LS2":
                    return new AbnormalTraffic()
                    {
                        abnormalTrafficType = AbnormalTrafficTypeEnum.queuingTraffic,
                        abnormalTrafficTypeSpecified = true
                    };
                // LS3 gives slowTraffic with abnormalTrafficTypeSpecified set.
                case "LS3":
                    return new AbnormalTraffic()
                    {
                        abnormalTrafficType = AbnormalTrafficTypeEnum.slowTraffic,
                        abnormalTrafficTypeSpecified = true
                    };
                // LS1 gives stationaryTraffic.
                case "LS1":
                    return new AbnormalTraffic()
                    {
                        abnormalTrafficType = AbnormalTrafficTypeEnum.stationaryTraffic,
                        abnormalTrafficTypeSpecified = true
                    };
                // LS0 gives unspecifiedAbnormalTraffic. The Specified flag is still set, so the
                // value counts as present even though it says unspecified.
                case "LS0":
                    return new AbnormalTraffic()
                    {
                        abnormalTrafficType = AbnormalTrafficTypeEnum.unspecifiedAbnormalTraffic,
                        abnormalTrafficTypeSpecified = true
                    };
                // LS4 gives heavyTraffic.
                case "LS4":
                    return new AbnormalTraffic()
                    {
                        abnormalTrafficType = AbnormalTrafficTypeEnum.heavyTraffic,
                        abnormalTrafficTypeSpecified = true
                    };
                // LTH switches to the relativeTrafficFlow field with trafficHeavierThanNormal.
                // abnormalTrafficType stays unset for this and the next two codes.
                case "LTH":
                    return new AbnormalTraffic()
                    {
                        relativeTrafficFlow = RelativeTrafficFlowEnum.trafficHeavierThanNormal,
                        relativeTrafficFlowSpecified = true
                    };
                // LTM gives trafficVeryMuchHeavierThanNormal on relativeTrafficFlow.
                case "LTM":
                    return new AbnormalTraffic()
                    {
                        relativeTrafficFlow = RelativeTrafficFlowEnum.trafficVeryMuchHeavierThanNormal,
                        relativeTrafficFlowSpecified = true
                    };
                // TLN gives trafficLighterThanNormal on relativeTrafficFlow.
                case "TLN":
                    return new AbnormalTraffic()
                    {
                        relativeTrafficFlow = RelativeTrafficFlowEnum.trafficLighterThanNormal,
                        relativeTrafficFlowSpecified = true
                    };
                // TBU uses the third field, trafficTrendType, with trafficBuildingUp.
                case "TBU":
                    return new AbnormalTraffic()
                    {
                        trafficTrendType = TrafficTrendTypeEnum.trafficBuildingUp,
                        trafficTrendTypeSpecified = true
                    };
                // TEA gives trafficEasing on trafficTrendType.
                case "TEA":
                    return new AbnormalTraffic()
                    {
                        trafficTrendType = TrafficTrendTypeEnum.trafficEasing,
                        trafficTrendTypeSpecified = true
                    };
                // CAN is an OperatorAction, so the result is not an AbnormalTraffic at all.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // Unknown flow codes become an incident GeneralObstruction, not an
                // AbnormalTraffic.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Handles only cancellation and information-available codes, each as an OperatorAction
        /// carrying capitalised text. Every other code, and null, becomes the incident
        /// GeneralObstruction. ActionPlan returns exactly the same records for the same codes.
        /// </summary>
        public static SituationRecord Rou(string datexPhr)
        {
            switch (datexPhr)
            {
                // Capital M in Message cancelled, unlike the lower-case text in most other
                // methods.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Message cancelled"
                    };
                // IAV carries Information available in actionPlanIdentifier.
                case "IAV":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Information available"
                    };
                // Any other code maps to the generic incident record.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// The smallest mapping: CAN becomes an OperatorAction with Message cancelled, and every
        /// other string, including null, becomes the incident GeneralObstruction. As a result, a
        /// non-null record is always returned.
        /// </summary>
        public static SituationRecord General(string datexPhr)
        {
            switch (datexPhr)
            {
                // Capitalised cancellation text, as in Rou.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Message cancelled"
                    };
                // Everything other than CAN ends up as the incident record.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Unlike most methods, Ctt returns null for codes it does not know, so callers must check
        /// the result before using it. Only CAN and CTT produce records: CAN a capitalised
        /// cancellation, CTT a GeneralObstruction of type incident.
        /// </summary>
        public static SituationRecord Ctt(string datexPhr)
        {
            switch (datexPhr)
            {
                // Capitalised cancellation text.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Message cancelled"
                    };
                // CTT gives the same incident GeneralObstruction that other methods use only as a
                // fallback. Here it is the single recognised non-cancellation code.
                case "CTT":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
                // Returns null instead of a record, including when the argument itself is null. A
                // caller that dereferences the result without a check will throw
                // NullReferenceException.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Like Ctt, recognises only one event code plus CAN and returns null for anything else.
        /// AVS becomes an incident GeneralObstruction; CAN becomes an OperatorAction with Message
        /// cancelled.
        /// </summary>
        public static SituationRecord ActionVS(string datexPhr)
        {
            switch (datexPhr)
            {
                // AVS produces the incident obstruction as a positive match, not as a fallback.
                case "AVS":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
                // Capitalised cancellation text.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Message cancelled"
                    };
                // Unknown codes and null give null, so callers must handle a missing record.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same mapping as Rou: CAN and IAV give OperatorAction records with capitalised text, and
        /// everything else becomes the incident GeneralObstruction.
        /// </summary>
        public static SituationRecord ActionPlan(string datexPhr)
        {
            switch (datexPhr)
            {
                // Capitalised cancellation text.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Message cancelled"
                    };
                // IAV gives Information available in actionPlanIdentifier.
                case "IAV":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Information available"
                    };
                // Generic incident fallback.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps activity and event codes to four record types: AuthorityOperation for police and
        /// civil actions, DisturbanceActivity for unrest and alerts, PublicEvent for organised
        /// events, and GeneralObstruction for people on the road. CAN is treated as a
        /// DisturbanceActivity of type other here, so a cancellation in this family produces the
        /// same record as DCL, ESX, ESY, ETN and SEX.
        /// </summary>
        public static SituationRecord Activity(string datexPhr)
        {
            // Exact, case-sensitive match; null falls to default.
            switch (datexPhr)
            {
                // SPC gives an AuthorityOperation with policeCheckPoint. Only the type field is
                // set.
                case "SPC":
                    return new AuthorityOperation()
                    {
                        authorityOperationType = AuthorityOperationTypeEnum.policeCheckPoint
                    };
                // ACW gives an AuthorityOperation with accidentInvestigationWork, not an Accident
                // record.
                case "ACW":
                    return new AuthorityOperation()
                    {
                        authorityOperationType = AuthorityOperationTypeEnum.accidentInvestigationWork
                    };
                // ESS gives a DisturbanceActivity with sightseersObstructingAccess.
                case "ESS":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.sightseersObstructingAccess
                    };
                // AIR gives airRaid.
                case "AIR":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.airRaid
                    };
                // EBA gives bombAlert.
                case "EBA":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.bombAlert
                    };
                // SCI switches back to AuthorityOperation, with civilEmergency, although it sits
                // among the disturbance cases.
                case "SCI":
                    return new AuthorityOperation()
                    {
                        authorityOperationType = AuthorityOperationTypeEnum.civilEmergency
                    };
                // ECR gives crowd.
                case "ECR":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.crowd
                    };
                // EVD gives demonstration.
                case "EVD":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.demonstration
                    };
                // GUN gives gunfireOnRoadway.
                case "GUN":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.gunfireOnRoadway
                    };
                // EMR gives march.
                case "EMR":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.march
                    };
                // EST gives strike. TransitInformation maps PTS to the same DisturbanceActivity
                // strike record.
                case "EST":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.strike
                    };
                // STI gives terroristIncident.
                case "STI":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.terroristIncident
                    };
                // EVA gives evacuation.
                case "EVA":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.evacuation
                    };
                // ESI gives securityIncident.
                case "ESI":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.securityIncident
                    };
                // ESA gives securityAlert.
                case "ESA":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.securityAlert
                    };
                // EPD gives publicDisturbance, the last of the specific disturbance types.
                case "EPD":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.publicDisturbance
                    };
                // From FUN through EVP, each code gives a PublicEvent with one publicEventType.
                // FUN gives funfair.
                case "FUN":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.funfair
                    };
                // EPR gives procession.
                case "EPR":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.procession
                    };
                // RRU gives rugbyMatch.
                case "RRU":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.rugbyMatch
                    };
                // EWS gives waterSportsMeeting.
                case "EWS":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.waterSportsMeeting
                    };
                // EFM gives footballMatch.
                case "EFM":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.footballMatch
                    };
                // MKT gives market.
                case "MKT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.market
                    };
                // EFA gives fair, a separate enum member from tradeFair (TRA) and funfair (FUN).
                case "EFA":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.fair
                    };
                // TRA gives tradeFair.
                case "TRA":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.tradeFair
                    };
                // EBF gives bullFight.
                case "EBF":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.bullFight
                    };
                // MAR gives marathon.
                case "MAR":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.marathon
                    };
                // EWT gives winterSportsMeeting.
                case "EWT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.winterSportsMeeting
                    };
                // EGT gives golfTournament.
                case "EGT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.golfTournament
                    };
                // ESJ gives showJumping.
                case "ESJ":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.showJumping
                    };
                // ERA gives horseRaceMeeting.
                case "ERA":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.horseRaceMeeting
                    };
                // ESO gives stateOccasion.
                case "ESO":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.stateOccasion
                    };
                // EMT gives the generic match value, while ECM, EFM and RRU map to the specific
                // sports.
                case "EMT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.match
                    };
                // ESH gives show.
                case "ESH":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.show
                    };
                // ECY gives bicycleRace.
                case "ECY":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.bicycleRace
                    };
                // ECM gives cricketMatch.
                case "ECM":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.cricketMatch
                    };
                // EBT gives boxingTournament.
                case "EBT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.boxingTournament
                    };
                // EBG gives ballGame.
                case "EBG":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.ballGame
                    };
                // EAM gives athleticsMeeting.
                case "EAM":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.athleticsMeeting
                    };
                // EVM gives majorEvent. ESM below gives the plural severalMajorEvents.
                case "EVM":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.majorEvent
                    };
                // EIS gives internationalSportsMeeting.
                case "EIS":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.internationalSportsMeeting
                    };
                // ESM gives severalMajorEvents.
                case "ESM":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.severalMajorEvents
                    };
                // ESP gives sportsMeeting.
                case "ESP":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.sportsMeeting
                    };
                // EVX gives exhibition.
                case "EVX":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.exhibition
                    };
                // ETO gives the generic tournament value.
                case "ETO":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.tournament
                    };
                // EVF gives festival.
                case "EVF":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.festival
                    };
                // EVC gives ceremonialEvent.
                case "EVC":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.ceremonialEvent
                    };
                // ETT gives tennisTournament.
                case "ETT":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.tennisTournament
                    };
                // EVP gives parade, the last PublicEvent code.
                case "EVP":
                    return new PublicEvent()
                    {
                        publicEventType = PublicEventTypeEnum.parade
                    };
                // PEO, CHI and CYC leave the event types and return a GeneralObstruction with a
                // one-element array naming who is on the roadway. Obstruction maps CHI and CYC the
                // same way.
                case "PEO":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.peopleOnRoadway}
                    };
                // CHI gives childrenOnRoadway.
                case "CHI":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.childrenOnRoadway}
                    };
                // CYC gives cyclistsOnRoadway.
                case "CYC":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.cyclistsOnRoadway}
                    };
                // CAN is not an OperatorAction in this method. It becomes a DisturbanceActivity of
                // type other, the same record as DCL, ESX, ESY, ETN and SEX, so the result cannot
                // signal a cancellation by type or text.
                case "CAN":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // DCL gives a DisturbanceActivity of type other.
                case "DCL":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // ESX gives DisturbanceActivity other.
                case "ESX":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // ESY gives DisturbanceActivity other.
                case "ESY":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // ETN gives DisturbanceActivity other.
                case "ETN":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // SEX gives DisturbanceActivity other, the last of the six codes that share this
                // record.
                case "SEX":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.other
                    };
                // Unknown activity codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }
        /// <summary>
        /// Maps accident codes to Accident records whose accidentType array holds one value. Unlike
        /// most methods, the default also returns an Accident, of type other, so any string
        /// including null yields an Accident. The single exception is SHL, which yields a shed-load
        /// GeneralObstruction. ACX, ALL, CAN, TDX and VSA produce the same record as the default,
        /// so cancellation is not distinguishable here.
        /// </summary>
        public static SituationRecord Accident(string datexPhr)
        {
            // Exact, case-sensitive match; unmatched codes still become accidents.
            switch (datexPhr)
            {
                // ACI allocates a one-element array without filling it, so its single element is
                // default(AccidentTypeEnum), whichever member has the numeric value zero, not a
                // value chosen in this code. Changing the enum's member order would change what
                // ACI reports.
                case "ACI":
                    return new Accident()
                    {
                        accidentType = new AccidentTypeEnum[1]
                    };
                // ACB gives accidentInvolvingBuses as a one-element array.
                case "ACB":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.accidentInvolvingBuses}
                    };
                // ACZ gives accidentInvolvingHazardousMaterials.
                case "ACZ":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.accidentInvolvingHazardousMaterials}
                    };
                // ACH gives accidentInvolvingHeavyLorries.
                case "ACH":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.accidentInvolvingHeavyLorries}
                    };
                // AOL gives overturnedHeavyLorry. AOV below is the general overturnedVehicle
                // value.
                case "AOL":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.overturnedHeavyLorry}
                    };
                // AOV gives overturnedVehicle.
                case "AOV":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.overturnedVehicle}
                    };
                // ACD gives secondaryAccident.
                case "ACD":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.secondaryAccident}
                    };
                // ACS gives seriousAccident.
                case "ACS":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.seriousAccident}
                    };
                // ASP gives vehicleSpunAround.
                case "ASP":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.vehicleSpunAround}
                    };
                // ACF gives fuelSpillageAccident, one of three spillage accident types alongside
                // oil (AOI) and chemical (ACE).
                case "ACF":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.fuelSpillageAccident}
                    };
                // AJC gives jackknifedCaravan.
                case "AJC":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.jackknifedCaravan}
                    };
                // AOI gives oilSpillageAccident.
                case "AOI":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.oilSpillageAccident}
                    };
                // ACM gives multivehicleAccident.
                case "ACM":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.multivehicleAccident}
                    };
                // AJT gives jackknifedTrailer.
                case "AJT":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.jackknifedTrailer}
                    };
                // ACE gives chemicalSpillageAccident.
                case "ACE":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.chemicalSpillageAccident}
                    };
                // AJA gives jackknifedArticulatedLorry.
                case "AJA":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.jackknifedArticulatedLorry}
                    };
                // ACA gives earlierAccident.
                case "ACA":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.earlierAccident}
                    };
                // ACX and the four codes after it give the same Accident with type other as the
                // default branch, so none of them adds information beyond being an accident.
                case "ACX":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // ALL gives Accident other.
                case "ALL":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // CAN gives an Accident of type other, not an OperatorAction, so a cancellation in
                // this family looks like an unspecified accident.
                case "CAN":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // TDX gives Accident other; Obstruction maps TDX the same way.
                case "TDX":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // VSA gives Accident other; Obstruction maps VSA the same way.
                case "VSA":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // SHL is the one non-Accident result in this method: a GeneralObstruction with
                // shedLoad, identical to Obstruction's SHL.
                case "SHL":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.shedLoad}
                    };
                // Falls back to an Accident of type other instead of an incident obstruction, so a
                // null argument also yields an Accident.
                default:
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
            }
        }
        /// <summary>
        /// Maps weather and visibility codes to PoorEnvironmentConditions, each with a one-element
        /// poorEnvironmentType array. A few codes leave that family: COW gives
        /// GeneralNetworkManagement, CAN gives OperatorAction, and IAV gives a TransitInformation
        /// with text. Unknown codes and null give the incident GeneralObstruction.
        /// </summary>
        public static SituationRecord PoorEnvironment(string datexPhr)
        {
            // Exact, case-sensitive match.
            switch (datexPhr)
            {
                // FOD gives denseFog. FOG and FOP below give the plain and patchy variants, and
                // FOF gives freezingFog.
                case "FOD":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.denseFog}
                    };
                // GAL gives gales.
                case "GAL":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.gales}
                    };
                // HUR gives hurricaneForceWinds.
                case "HUR":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.hurricaneForceWinds}
                    };
                // STM gives stormForceWinds.
                case "STM":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.stormForceWinds}
                    };
                // TOR gives tornadoes.
                case "TOR":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.tornadoes}
                    };
                // SAN gives sandStorms.
                case "SAN":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.sandStorms}
                    };
                // BLI gives blizzard.
                case "BLI":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.blizzard}
                    };
                // VIR gives visibilityReduced.
                case "VIR":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.visibilityReduced}
                    };
                // HAD gives damagingHail; HAI next gives plain hail.
                case "HAD":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.damagingHail}
                    };
                // HAI gives hail.
                case "HAI":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.hail}
                    };
                // PRA gives precipitationInTheArea.
                case "PRA":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.precipitationInTheArea}
                    };
                // RAI gives rain; RAH next gives heavyRain.
                case "RAI":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.rain}
                    };
                // RAH gives heavyRain.
                case "RAH":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.heavyRain}
                    };
                // SFH gives heavySnowfall; SFL near the end gives plain snowfall.
                case "SFH":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.heavySnowfall}
                    };
                // WIG gives gustyWinds.
                case "WIG":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.gustyWinds}
                    };
                // SMO gives smokeHazard.
                case "SMO":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.smokeHazard}
                    };
                // SMG gives smogAlert. SMC near the end gives the same value, so the two codes are
                // indistinguishable in the result.
                case "SMG":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.smogAlert}
                    };
                // EXS gives severeExhaustPollution.
                case "EXS":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.severeExhaustPollution}
                    };
                // FOF gives freezingFog.
                case "FOF":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.freezingFog}
                    };
                // SWA gives swarmsOfInsects.
                case "SWA":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.swarmsOfInsects}
                    };
                // FOG gives fog.
                case "FOG":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.fog}
                    };
                // WIS gives strongWinds.
                case "WIS":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.strongWinds}
                    };
                // BLO gives blowingDust.
                case "BLO":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.blowingDust}
                    };
                // SSM gives severeSmog, a separate value from smogAlert.
                case "SSM":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.severeSmog}
                    };
                // BLS gives blowingSnow.
                case "BLS":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.blowingSnow}
                    };
                // WHI gives whiteOut.
                case "WHI":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.whiteOut}
                    };
                // SPY gives sprayHazard.
                case "SPY":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.sprayHazard}
                    };
                // LSG gives lowSunGlare.
                case "LSG":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.lowSunGlare}
                    };
                // FOP gives patchyFog.
                case "FOP":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.patchyFog}
                    };
                // TXC gives extremeCold; TEX below gives extremeHeat.
                case "TXC":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.extremeCold}
                    };
                // WIC gives crosswinds.
                case "WIC":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.crosswinds}
                    };
                // SLT gives sleet.
                case "SLT":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.sleet}
                    };
                // SWS gives showers.
                case "SWS":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.showers}
                    };
                // THU gives thunderstorms.
                case "THU":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.thunderstorms}
                    };
                // WST gives winterStorm.
                case "WST":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.winterStorm}
                    };
                // FRO gives frost; FRH next gives heavyFrost.
                case "FRO":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.frost}
                    };
                // FRH gives heavyFrost.
                case "FRH":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.heavyFrost}
                    };
                // TEX gives extremeHeat.
                case "TEX":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.extremeHeat}
                    };
                // TFA gives temperatureFalling.
                case "TFA":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.temperatureFalling}
                    };
                // SFL gives snowfall.
                case "SFL":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.snowfall}
                    };
                // COW gives a GeneralNetworkManagement with convoyService, the same record
                // RoadOrCarriageway produces for COW.
                case "COW":
                    return new GeneralNetworkManagement()
                    {
                        generalNetworkManagementType = GeneralNetworkManagementTypeEnum.convoyService
                    };
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // IAV gives a TransitInformation with information available in journeyReference,
                // matching the Information method rather than the OperatorAction used by Equipment
                // and CarParks.
                case "IAV":
                    return new TransitInformation()
                    {
                        journeyReference = "information available"
                    };
                // SMC gives smogAlert, the same as SMG.
                case "SMC":
                    return new PoorEnvironmentConditions()
                    {
                        poorEnvironmentType = new[]{PoorEnvironmentTypeEnum.smogAlert}
                    };
                // Unknown weather codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps public-transport codes, mostly to TransitInformation. The method shares its name
        /// with the record type, but inside a new expression only types are looked up, so new
        /// TransitInformation() still creates the record and does not call this method. Codes fill
        /// one of three parts: transitServiceInformation, an Impact with a Delays entry, or
        /// journeyReference text. PRN and PRO become CarParks, PTS becomes a strike
        /// DisturbanceActivity, and unknown codes or null give the incident GeneralObstruction.
        /// </summary>
        public static SituationRecord TransitInformation(string datexPhr)
        {
            // Exact, case-sensitive match.
            switch (datexPhr)
            {
                // CAC gives cancellations on transitServiceInformation. No Specified flag is set
                // for this field in any case here.
                case "CAC":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.cancellations
                    };
                // SNS gives serviceNotOperatingSubstituteServiceAvailable.
                case "SNS":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperatingSubstituteServiceAvailable
                    };
                // SCN gives serviceWithdrawn.
                case "SCN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceWithdrawn
                    };
                // DPN gives serviceSuspended.
                case "DPN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceSuspended
                    };
                // SSF gives freeShuttleServiceOperating; SSO below is the plain
                // shuttleServiceOperating.
                case "SSF":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.freeShuttleServiceOperating
                    };
                // DEU gives delayedUntilFurtherNotice as a service state, not as a Delays entry.
                case "DEU":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.delayedUntilFurtherNotice
                    };
                // SSO gives shuttleServiceOperating.
                case "SSO":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.shuttleServiceOperating
                    };
                // SFB gives serviceFullyBooked.
                case "SFB":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceFullyBooked
                    };
                // FSN gives serviceNotOperating. BUN, PRS, PTN, RIS, RSN and USN below produce the
                // identical record.
                case "FSN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // DUD leaves transitServiceInformation unset and reports through a nested Impact,
                // then Delays, with delaysOfUncertainDuration and its Specified flag. Both nested
                // objects are newly created for each call.
                case "DUD":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.delaysOfUncertainDuration,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // DLL gives longDelays through the same Impact and Delays nesting.
                case "DLL":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.longDelays,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // DLY gives the plain delays value. BSI and RSI below build the same nested
                // record.
                case "DLY":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.delays,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // DVL gives veryLongDelays.
                case "DVL":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.veryLongDelays,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // PRN gives a CarParks with parkAndRideServiceNotOperating and its Specified flag,
                // the same record the CarParks method builds for PRN.
                case "PRN":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.parkAndRideServiceNotOperating,
                        carParkStatusSpecified = true
                    };
                // PRO gives parkAndRideServiceOperating, matching CarParks' PRO.
                case "PRO":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.parkAndRideServiceOperating,
                        carParkStatusSpecified = true
                    };
                // BSI gives the same Impact and Delays record as DLY.
                case "BSI":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.delays,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // BUN gives serviceNotOperating, identical to FSN.
                case "BUN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // CAN gives a TransitInformation with transitServiceInformation other, not an
                // OperatorAction, so cancellations in this family are marked only by that generic
                // value.
                case "CAN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.other
                    };
                // IAV puts information available into journeyReference, as in the Information
                // method.
                case "IAV":
                    return new TransitInformation()
                    {
                        journeyReference = "information available"
                    };
                // PRS gives serviceNotOperating, identical to FSN.
                case "PRS":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // PTN gives serviceNotOperating, identical to FSN.
                case "PTN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // PTS is the only DisturbanceActivity in this method, with strike, the same record
                // as Activity's EST.
                case "PTS":
                    return new DisturbanceActivity()
                    {
                        disturbanceActivityType = DisturbanceActivityTypeEnum.strike
                    };
                // RIS gives serviceNotOperating, identical to FSN.
                case "RIS":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // RSI gives the same plain delays record as DLY and BSI.
                case "RSI":
                    return new TransitInformation()
                    {
                        impact = new Impact()
                        {
                            delays = new Delays()
                            {
                                delaysType = DelaysTypeEnum.delays,
                                delaysTypeSpecified = true
                            }
                        }
                    };
                // RSN gives serviceNotOperating, identical to FSN.
                case "RSN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // USI gives irregularServiceDelays on transitServiceInformation instead of a
                // Delays entry.
                case "USI":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.irregularServiceDelays
                    };
                // USN gives serviceNotOperating, identical to FSN.
                case "USN":
                    return new TransitInformation()
                    {
                        transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating
                    };
                // Unknown transit codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps works codes to several record types. MaintenanceWorks is used for upkeep
        /// activities, ConstructionWorks (with constructionWorkTypeSpecified set) for building
        /// works, optionally with a Subjects entry naming what is worked on. VehicleObstruction is
        /// used for maintenance and gritting vehicles, RoadOrCarriagewayOrLaneManagement for SAT
        /// and NRL, and OperatorAction for CAN. As with TransitInformation, new MaintenanceWorks()
        /// inside this method creates the type, not a recursive call.
        /// </summary>
        public static SituationRecord MaintenanceWorks(string datexPhr)
        {
            // Exact, case-sensitive match; the codes SN and GP are only two characters long, and a
            // three-character code does not match them by prefix.
            switch (datexPhr)
            {
                // CLE allocates a one-element roadMaintenanceType array without filling it, so it
                // holds default(RoadMaintenanceTypeEnum), whichever member is numerically zero.
                case "CLE":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new RoadMaintenanceTypeEnum[1]
                    };
                // SAL gives saltingInProgress. GP below describes a gritting vehicle instead,
                // through VehicleObstruction.
                case "SAL":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.saltingInProgress
                        }
                    };
                // SN gives snowploughsInUse; the match needs exactly the two characters SN.
                case "SN":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.snowploughsInUse
                        }
                    };
                // RMW gives roadMarkingWork. RMM later also concerns marking but reports generic
                // maintenanceWork.
                case "RMW":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadMarkingWork
                        }
                    };
                // RCW gives installationWork.
                case "RCW":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.installationWork
                        }
                    };
                // RWK gives plain roadworks. RMK below builds the identical record.
                case "RWK":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadworks
                        }
                    };
                // RWL gives roadworks plus roadworksDuration longTerm. This and RWM are the only
                // cases here that set a duration or scale.
                case "RWL":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadworks
                        },
                        roadworksDuration = RoadworksDurationEnum.longTerm
                    };
                // RWM gives roadworks plus roadworksScale major, leaving duration unset.
                case "RWM":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadworks
                        },
                        roadworksScale = RoadworksScaleEnum.major
                    };
                // RMK gives the same plain roadworks record as RWK.
                case "RMK":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadworks
                        }
                    };
                // RWR gives resurfacingWork.
                case "RWR":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.resurfacingWork
                        }
                    };
                // RWX gives roadworksClearance.
                case "RWX":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.roadworksClearance
                        }
                    };
                // TLT gives generic maintenanceWork. RLU and OSI below produce the same record.
                case "TLT":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.maintenanceWork
                        }
                    };
                // RLU gives generic maintenanceWork, identical to TLT.
                case "RLU":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.maintenanceWork
                        }
                    };
                // RNL gives a ConstructionWorks of type constructionWork with its Specified flag
                // and no subjects. RRW and RBD produce the same record.
                case "RNL":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true
                    };
                // OSI gives generic maintenanceWork, identical to TLT.
                case "OSI":
                    return new MaintenanceWorks()
                    {
                        roadMaintenanceType = new[]
                        {
                            RoadMaintenanceTypeEnum.maintenanceWork
                        }
                    };
                // SAT becomes a lane-management record with singleAlternateLineTraffic, so no
                // works record is produced for it.
                case "SAT":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType =
                            RoadOrCarriagewayOrLaneManagementTypeEnum.singleAlternateLineTraffic
                    };
                // GMW attaches a Subjects object with gasMainWork to the construction record; WBC,
                // WBS and WMW follow the same pattern with other subjects.
                case "GMW":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true,
                        subjects = new Subjects()
                        {
                            subjectTypeOfWorks = SubjectTypeOfWorksEnum.gasMainWork
                        }
                    };
                // RBM attaches the bridge subject.
                case "RBM":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true,
                        subjects = new Subjects()
                        {
                            subjectTypeOfWorks = SubjectTypeOfWorksEnum.bridge
                        }
                    };
                // RRW gives the plain constructionWork record with no subjects, identical to RNL.
                case "RRW":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true
                    };
                // WBC attaches the buriedCables subject.
                case "WBC":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true,
                        subjects = new Subjects()
                        {
                            subjectTypeOfWorks = SubjectTypeOfWorksEnum.buriedCables
                        }
                    };
                // WBS attaches the buriedServices subject.
                case "WBS":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true,
                        subjects = new Subjects()
                        {
                            subjectTypeOfWorks = SubjectTypeOfWorksEnum.buriedServices
                        }
                    };
                // WMW attaches the waterMain subject.
                case "WMW":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true,
                        subjects = new Subjects()
                        {
                            subjectTypeOfWorks = SubjectTypeOfWorksEnum.waterMain
                        }
                    };
                // RMM gives generic maintenanceWork plus a MaintenanceVehicles object. Its actions
                // array has one unfilled element, so it holds
                // default(MaintenanceVehicleActionsEnum), whichever member is numerically zero.
                case "RMM":
                    MaintenanceWorks roadMarkingMachineInOperation = new MaintenanceWorks();
                    roadMarkingMachineInOperation.roadMaintenanceType = new[]
                    {
                        RoadMaintenanceTypeEnum.maintenanceWork
                    };
                    // The vehicles object is created separately and attached after the type array;
                    // the order of these two assignments does not affect the result.
                    roadMarkingMachineInOperation.maintenanceVehicles = new MaintenanceVehicles()
                    {
                        maintenanceVehicleActions = new MaintenanceVehicleActionsEnum[1]
                    };
                    return roadMarkingMachineInOperation;
                // RMV gives a VehicleObstruction with slowMovingMaintenanceVehicle, the same
                // record Obstruction builds for RMV.
                case "RMV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.slowMovingMaintenanceVehicle
                    };
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // GP gives a VehicleObstruction with saltingOrGrittingVehicleInUse, identical to
                // Obstruction's GP.
                case "GP":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.saltingOrGrittingVehicleInUse
                    };
                // NRL becomes a lane-management record with newRoadworksLayout.
                case "NRL":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.newRoadworksLayout
                    };
                // RBD gives the plain constructionWork record, identical to RNL and RRW.
                case "RBD":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.constructionWork,
                        constructionWorkTypeSpecified = true
                    };
                // RBL is the only code here that gives blastingWork.
                case "RBL":
                    return new ConstructionWorks()
                    {
                        constructionWorkType = ConstructionWorkTypeEnum.blastingWork,
                        constructionWorkTypeSpecified = true
                    };
                // Unknown works codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }

        /// <summary>
        /// Maps parking codes to CarParks records, each with a carParkStatus value and its
        /// Specified flag set. CAN and IAV give OperatorAction records with text, and unknown codes
        /// or null give the incident GeneralObstruction. As in the other same-named methods, new
        /// CarParks() here creates the record type and does not call this method.
        /// </summary>
        public static SituationRecord CarParks(string datexPhr)
        {
            // Exact, case-sensitive match.
            switch (datexPhr)
            {
                // PSR gives specialParkingRestrictionsInForce.
                case "PSR":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.specialParkingRestrictionsInForce,
                        carParkStatusSpecified = true
                    };
                // PRO gives parkAndRideServiceOperating, the same as TransitInformation's PRO.
                case "PRO":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.parkAndRideServiceOperating,
                        carParkStatusSpecified = true
                    };
                // PRN gives parkAndRideServiceNotOperating, the same as TransitInformation's PRN.
                case "PRN":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.parkAndRideServiceNotOperating,
                        carParkStatusSpecified = true
                    };
                // PFS gives onlyAFewSpacesAvailable.
                case "PFS":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.onlyAFewSpacesAvailable,
                        carParkStatusSpecified = true
                    };
                // PRL gives normalParkingRestrictionsLifted.
                case "PRL":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.normalParkingRestrictionsLifted,
                        carParkStatusSpecified = true
                    };
                // PIX gives noParkingInformationAvailable, a different value from the
                // park-and-ride one used by PRX and PRC.
                case "PIX":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noParkingInformationAvailable,
                        carParkStatusSpecified = true
                    };
                // PRX gives noParkAndRideInformation. PRC below and Information's PRX produce the
                // same record.
                case "PRX":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noParkAndRideInformation,
                        carParkStatusSpecified = true
                    };
                // PMN gives noMoreParkingSpacesAvailable.
                case "PMN":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noMoreParkingSpacesAvailable,
                        carParkStatusSpecified = true
                    };
                // PMS gives multiStoryCarParksFull.
                case "PMS":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.multiStoryCarParksFull,
                        carParkStatusSpecified = true
                    };
                // PSA gives enoughSpacesAvailable.
                case "PSA":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.enoughSpacesAvailable,
                        carParkStatusSpecified = true
                    };
                // PKO gives carParkFull; APF next gives allCarParksFull.
                case "PKO":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.carParkFull,
                        carParkStatusSpecified = true
                    };
                // APF gives allCarParksFull.
                case "APF":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.allCarParksFull,
                        carParkStatusSpecified = true
                    };
                // PFN gives noParkingAllowed.
                case "PFN":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noParkingAllowed,
                        carParkStatusSpecified = true
                    };
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // IAV gives an OperatorAction with Information available, as in Equipment, Rou and
                // ActionPlan.
                case "IAV":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "Information available"
                    };
                // PRC gives noParkAndRideInformation, identical to PRX.
                case "PRC":
                    return new CarParks()
                    {
                        carParkStatus = CarParkStatusEnum.noParkAndRideInformation,
                        carParkStatusSpecified = true
                    };
                // Unknown parking codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }
        /// <summary>
        /// Maps winter-equipment codes to WinterDrivingManagement records. Most cases set only
        /// winterEquipmentManagementType; TR also attaches vehicle characteristics. CAN gives an
        /// OperatorAction, and unknown codes or null give the incident GeneralObstruction. Several
        /// two-letter codes duplicate three-letter ones: WR matches WRM, and SR matches SM.
        /// </summary>
        public static SituationRecord WinterDriving(string datexPhr)
        {
            // Exact, case-sensitive match; two-letter codes such as TM do not match longer strings
            // that begin with them.
            switch (datexPhr)
            {
                // WRM gives winterEquipmentOnBoardRequired; WR below builds the same record.
                case "WRM":
                    return new WinterDrivingManagement()
                    {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.winterEquipmentOnBoardRequired};
                // SM gives useSnowChains; SR below builds the same record.
                case "SM":
                    return new WinterDrivingManagement()
                        {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowChains};
                // TM gives useSnowTyres with no vehicle characteristics. TR below gives the same
                // type and adds a characteristics entry.
                case "TM":
                    return new WinterDrivingManagement()
                        {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowTyres};
                // STF gives the enum member doNoUseStudTyres, spelled exactly as the enum declares
                // it.
                case "STF":
                    return new WinterDrivingManagement()
                        {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.doNoUseStudTyres};
                // TR builds the record in steps: useSnowTyres, plus a one-element
                // forVehiclesWithCharacteristicsOf array whose VehicleCharacteristics entry has
                // snowTyresInUse. This is the only case in the method with nested data.
                case "TR":
                    // A local is used so the type and the characteristics array can be assigned in
                    // separate statements before the record is returned.
                    WinterDrivingManagement temporaryWinterTyresRequired = new WinterDrivingManagement();
                    temporaryWinterTyresRequired.winterEquipmentManagementType =
                        WinterEquipmentManagementTypeEnum.useSnowTyres;
                    // The array holds exactly one newly created VehicleCharacteristics object, so
                    // consumers that iterate it see one entry.
                    temporaryWinterTyresRequired.forVehiclesWithCharacteristicsOf = new[]
                    {
                        new VehicleCharacteristics()
                        {
                            // Within this record, only the nested vehicleEquipment value is paired
                            // with a Specified flag set to true; the outer
                            // winterEquipmentManagementType is assigned without one.
                            vehicleEquipment = VehicleEquipmentEnum.snowTyresInUse,
                            vehicleEquipmentSpecified = true
                        }
                    };
                    // Returns the record only after both assignments, so the caller never receives
                    // it half-filled.
                    return temporaryWinterTyresRequired;
                // WR gives the same winterEquipmentOnBoardRequired record as WRM.
                case "WR":
                    return new WinterDrivingManagement()
                        {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.winterEquipmentOnBoardRequired};
                // SR gives the same useSnowChains record as SM.
                case "SR":
                    return new WinterDrivingManagement()
                        {winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowChains};
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // Unknown winter codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                        {obstructionType = new[] {ObstructionTypeEnum.incident}};
            }
        }
        /// <summary>
        /// Maps obstruction codes to five record types: AnimalPresenceObstruction,
        /// EnvironmentalObstruction, InfrastructureDamageObstruction, GeneralObstruction with a
        /// one-element obstructionType array, and VehicleObstruction. A few codes cross families:
        /// CAN gives OperatorAction, TDX and VSA give Accident other, and RCL gives a
        /// lane-management roadCleared record. Unknown codes and null give the incident
        /// GeneralObstruction, the same record that INS produces explicitly.
        /// </summary>
        public static SituationRecord Obstruction(string datexPhr)
        {
            // Exact, case-sensitive match.
            switch (datexPhr)
            {
                // ANM gives animalsOnTheRoad. ANL and ANH give the large-animal and herd variants.
                case "ANM":
                    return new AnimalPresenceObstruction()
                    {
                        animalPresenceType = AnimalPresenceTypeEnum.animalsOnTheRoad
                    };
                // ANL gives largeAnimalsOnTheRoad.
                case "ANL":
                    return new AnimalPresenceObstruction()
                    {
                        animalPresenceType = AnimalPresenceTypeEnum.largeAnimalsOnTheRoad
                    };
                // ANH gives herdOfAnimalsOnTheRoad.
                case "ANH":
                    return new AnimalPresenceObstruction()
                    {
                        animalPresenceType = AnimalPresenceTypeEnum.herdOfAnimalsOnTheRoad
                    };
                // FLD gives flooding. FLF below gives flashFloods, a separate value.
                case "FLD":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.flooding
                    };
                // MUD gives mudSlide as an environmental obstruction. Weather's RMD gives
                // mudOnRoad as a road condition instead.
                case "MUD":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.mudSlide
                    };
                // AVL gives avalanches.
                case "AVL":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.avalanches
                    };
                // FIG gives grassFire; FIR below gives seriousFire.
                case "FIG":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.grassFire
                    };
                // EQD gives earthquakeDamage.
                case "EQD":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.earthquakeDamage
                    };
                // FIR gives seriousFire.
                case "FIR":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.seriousFire
                    };
                // LSL gives landslips.
                case "LSL":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.landslips
                    };
                // ROC gives rockfalls.
                case "ROC":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.rockfalls
                    };
                // SEW gives sewerOverflow as environmental. SWC below gives collapsedSewer under
                // infrastructure damage.
                case "SEW":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.sewerOverflow
                    };
                // STD gives stormDamage.
                case "STD":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.stormDamage
                    };
                // FLT gives fallenTrees.
                case "FLT":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.fallenTrees
                    };
                // SUB gives subsidence.
                case "SUB":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.subsidence
                    };
                // FLF gives flashFloods.
                case "FLF":
                    return new EnvironmentalObstruction()
                    {
                        environmentalObstructionType = EnvironmentalObstructionTypeEnum.flashFloods
                    };
                // GAS gives an InfrastructureDamageObstruction with gasLeak; the four codes after
                // it use the same record type.
                case "GAS":
                    return new InfrastructureDamageObstruction()
                    {
                        infrastructureDamageType = InfrastructureDamageTypeEnum.gasLeak
                    };
                // SWC gives collapsedSewer.
                case "SWC":
                    return new InfrastructureDamageObstruction()
                    {
                        infrastructureDamageType = InfrastructureDamageTypeEnum.collapsedSewer
                    };
                // BRP gives burstPipe; BWM below gives burstWaterMain, a separate value.
                case "BRP":
                    return new InfrastructureDamageObstruction()
                    {
                        infrastructureDamageType = InfrastructureDamageTypeEnum.burstPipe
                    };
                // FPC gives fallenPowerCables.
                case "FPC":
                    return new InfrastructureDamageObstruction()
                    {
                        infrastructureDamageType = InfrastructureDamageTypeEnum.fallenPowerCables
                    };
                // BWM gives burstWaterMain.
                case "BWM":
                    return new InfrastructureDamageObstruction()
                    {
                        infrastructureDamageType = InfrastructureDamageTypeEnum.burstWaterMain
                    };
                // AIC allocates a one-element obstructionType array without filling it, so it
                // holds default(ObstructionTypeEnum), whichever member is numerically zero.
                case "AIC":
                    return new GeneralObstruction()
                    {
                        obstructionType = new ObstructionTypeEnum[1]
                    };
                // INS gives the incident GeneralObstruction explicitly, so it produces the same
                // record as the default branch.
                case "INS":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
                // CYC gives cyclistsOnRoadway, the same record as Activity's CYC.
                case "CYC":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.cyclistsOnRoadway}
                    };
                // HSC gives highSpeedChase.
                case "HSC":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.highSpeedChase}
                    };
                // MHR gives hazardsOnTheRoad.
                case "MHR":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.hazardsOnTheRoad}
                    };
                // OMV gives objectsFallingFromMovingVehicle.
                case "OMV":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.objectsFallingFromMovingVehicle}
                    };
                // OHX gives obstructionOnTheRoad; OBR below gives objectOnTheRoad, a different
                // value.
                case "OHX":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.obstructionOnTheRoad}
                    };
                // SMV gives spillageOccurringFromMovingVehicle; SPL below gives the static
                // spillageOnTheRoad.
                case "SMV":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.spillageOccurringFromMovingVehicle}
                    };
                // RDW gives recklessDriver.
                case "RDW":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.recklessDriver}
                    };
                // SHL gives shedLoad, the same record as Accident's SHL.
                case "SHL":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.shedLoad}
                    };
                // CLW gives clearanceWork.
                case "CLW":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.clearanceWork}
                    };
                // CHI gives childrenOnRoadway, the same record as Activity's CHI.
                case "CHI":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.childrenOnRoadway}
                    };
                // SPL gives spillageOnTheRoad.
                case "SPL":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.spillageOnTheRoad}
                    };
                // OBR gives objectOnTheRoad.
                case "OBR":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.objectOnTheRoad}
                    };
                // RAC gives railCrash as a general obstruction rather than an Accident.
                case "RAC":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.railCrash}
                    };
                // REW gives rescueAndRecoveryWork.
                case "REW":
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.rescueAndRecoveryWork}
                    };
                // HBD gives brokenDownHeavyLorry; the cases up to RMV all use VehicleObstruction.
                case "HBD":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownHeavyLorry
                    };
                // BDB gives brokenDownBus.
                case "BDB":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownBus
                    };
                // BKD gives the general brokenDownVehicle.
                case "BKD":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownVehicle
                    };
                // OHV gives overheightVehicle. VOD below gives vehicleWithOverheightLoad, a
                // different value.
                case "OHV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.overheightVehicle
                    };
                // VFR gives vehicleOnFire.
                case "VFR":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.vehicleOnFire
                    };
                // TLV gives trackLayingVehicle.
                case "TLV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.trackLayingVehicle
                    };
                // SVH gives slowVehicle. VSM and RMV below give more specific slow-vehicle values.
                case "SVH":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.slowVehicle
                    };
                // PRV gives prohibitedVehicleOnTheRoadway.
                case "PRV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.prohibitedVehicleOnTheRoadway
                    };
                // MIL gives militaryConvoy; CVY below gives the general convoy.
                case "MIL":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.militaryConvoy
                    };
                // LLD gives longLoad.
                case "LLD":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.longLoad
                    };
                // VWC gives vehicleOnWrongCarriageway.
                case "VWC":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.vehicleOnWrongCarriageway
                    };
                // VSM gives dangerousSlowMovingVehicle.
                case "VSM":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.dangerousSlowMovingVehicle
                    };
                // VOD gives vehicleWithOverheightLoad.
                case "VOD":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.vehicleWithOverheightLoad
                    };
                // HAZ gives vehicleCarryingHazardousMaterials.
                case "HAZ":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.vehicleCarryingHazardousMaterials
                    };
                // EMV gives emergencyVehicle; EMH below gives highSpeedEmergencyVehicle.
                case "EMV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.emergencyVehicle
                    };
                // WLD gives vehicleWithOverwideLoad.
                case "WLD":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.vehicleWithOverwideLoad
                    };
                // ABL gives abnormalLoad.
                case "ABL":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.abnormalLoad
                    };
                // CVY gives convoy as a vehicle obstruction, whereas COW elsewhere gives a
                // GeneralNetworkManagement convoyService.
                case "CVY":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.convoy
                    };
                // EMH gives highSpeedEmergencyVehicle.
                case "EMH":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.highSpeedEmergencyVehicle
                    };
                // RMV gives slowMovingMaintenanceVehicle, the same record as MaintenanceWorks'
                // RMV.
                case "RMV":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.slowMovingMaintenanceVehicle
                    };
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // TDX gives an Accident of type other, the same as in Accident.
                case "TDX":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // VSA gives an Accident of type other, the same as in Accident.
                case "VSA":
                    return new Accident()
                    {
                        accidentType = new[]{AccidentTypeEnum.other}
                    };
                // GP gives saltingOrGrittingVehicleInUse, the same as in MaintenanceWorks.
                case "GP":
                    return new VehicleObstruction()
                    {
                        vehicleObstructionType = VehicleObstructionTypeEnum.saltingOrGrittingVehicleInUse
                    };
                // RCL gives a lane-management roadCleared record, the same value RoadOrCarriageway
                // uses for RCT.
                case "RCL":
                    return new RoadOrCarriagewayOrLaneManagement()
                    {
                        roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadCleared
                    };
                // Unknown obstruction codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }
        /// <summary>
        /// Maps road-surface and driving-condition codes to three record types:
        /// WeatherRelatedRoadConditions with a one-element type array for ice, snow and water,
        /// Conditions with drivingConditionType and its Specified flag for overall hazard levels,
        /// and NonWeatherRelatedRoadConditions with a one-element array for substances on the road.
        /// CAN gives an OperatorAction, and unknown codes or null give the incident
        /// GeneralObstruction.
        /// </summary>
        public static SituationRecord Weather(string datexPhr)
        {
            // Exact, case-sensitive match.
            switch (datexPhr)
            {
                // RWI gives wetAndIcyRoad as a one-element array.
                case "RWI":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.wetAndIcyRoad}
                    };
                // SNR gives snowDrifts.
                case "SNR":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.snowDrifts}
                    };
                // SND gives deepSnow.
                case "SND":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.deepSnow}
                    };
                // IBU gives iceBuildUp.
                case "IBU":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.iceBuildUp}
                    };
                // SLU gives slushOnRoad.
                case "SLU":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.slushOnRoad}
                    };
                // SNF gives freshSnow; SNP next gives packedSnow.
                case "SNF":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.freshSnow}
                    };
                // SNP gives packedSnow.
                case "SNP":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.packedSnow}
                    };
                // SRO gives snowOnTheRoad; the array initializer is only split across lines.
                case "SRO":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]
                        {WeatherRelatedRoadConditionTypeEnum.snowOnTheRoad}
                    };
                // ICP gives icyPatches; RIC below gives the broader ice value.
                case "ICP":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.icyPatches}
                    };
                // RBI allocates a one-element array without filling it, so it holds
                // default(WeatherRelatedRoadConditionTypeEnum), whichever member is numerically
                // zero.
                case "RBI":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1]
                    };
                // RIC gives ice.
                case "RIC":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.ice}
                    };
                // RAF gives freezingRain as a road condition, not as a PoorEnvironmentConditions
                // entry.
                case "RAF":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.freezingRain}
                    };
                // SWH gives surfaceWater.
                case "SWH":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.surfaceWater}
                    };
                // AQD gives slipperyRoad, the last weather-related surface code.
                case "AQD":
                    return new WeatherRelatedRoadConditions()
                    {
                        weatherRelatedRoadConditionType = new[]{WeatherRelatedRoadConditionTypeEnum.slipperyRoad}
                    };
                
                // DCE switches to the Conditions type with veryHazardous and its Specified flag.
                // DCZ, PAC and RSL follow the same pattern with other levels.
                case "DCE":
                    return new Conditions()
                    {
                        drivingConditionType = DrivingConditionTypeEnum.veryHazardous,
                        drivingConditionTypeSpecified = true
                    };
                // DCZ gives hazardous.
                case "DCZ":
                    return new Conditions()
                    {
                        drivingConditionType = DrivingConditionTypeEnum.hazardous,
                        drivingConditionTypeSpecified = true
                    };
                // PAC gives passableWithCare.
                case "PAC":
                    return new Conditions()
                    {
                        drivingConditionType = DrivingConditionTypeEnum.passableWithCare,
                        drivingConditionTypeSpecified = true
                    };
                // RSL gives drivingConditionType other, still with the Specified flag set, so the
                // value counts as present.
                case "RSL":
                    return new Conditions()
                    {
                        drivingConditionType = DrivingConditionTypeEnum.other,
                        drivingConditionTypeSpecified = true
                    };

                // RMD switches to NonWeatherRelatedRoadConditions with mudOnRoad. The remaining
                // substance codes use the same type.
                case "RMD":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.mudOnRoad}
                    };
                // LSR gives looseSandOnRoad.
                case "LSR":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.looseSandOnRoad}
                    };
                // FUE gives petrolOnRoad; OIL next gives oilOnRoad.
                case "FUE":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.petrolOnRoad}
                    };
                // OIL gives oilOnRoad.
                case "OIL":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.oilOnRoad}
                    };
                // RPC gives roadSurfaceInPoorCondition.
                case "RPC":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.roadSurfaceInPoorCondition}
                    };
                // RLS gives leavesOnRoad.
                case "RLS":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.leavesOnRoad}
                    };
                // LCI gives looseChippings.
                case "LCI":
                    return new NonWeatherRelatedRoadConditions()
                    {
                        nonWeatherRelatedRoadConditionType = new[]
                        {NonWeatherRelatedRoadConditionTypeEnum.looseChippings}
                    };
                // Lower-case cancellation text in an OperatorAction.
                case "CAN":
                    return new OperatorAction()
                    {
                        actionPlanIdentifier = "message cancelled"
                    };
                // Unknown condition codes and null give the incident obstruction.
                default:
                    return new GeneralObstruction()
                    {
                        obstructionType = new[]{ObstructionTypeEnum.incident}
                    };
            }
        }
    }
}
