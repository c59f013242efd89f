/*
 * Turns source situation records into TelroNia situation records. A datexDob code selects a
 * DatexPhrToSituation factory, several codes share one factory, and the datexPhr phrase goes to
 * that factory. Codes with no case become a general obstruction of type incident. GetLocations
 * produces either a coordinate point or a linear location, whose road number comes from the
 * IArcMapper. Records with the RES code also get lane details parsed from their phrase.
 * ToSeverityEnum folds a 1–10 scale into five levels.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
    using System;
    using Optima = TelroNia;
    using static Libs.DataLayer.Optima.SituationRecordsModelLayer;
    using Braroro.Elvovia.TC.Libs.DataLayer.Optima;

    internal class Datex2Translator : IDatex2Translator
    {
        /// <summary>
        /// Used only by ToLine, to map the vendor arc id to its PTV id.
        /// </summary>
        private readonly IArcMapper ptvConverter;

        public Datex2Translator(IArcMapper ptvConverter)
        {
            this.ptvConverter = ptvConverter ?? throw new ArgumentNullException(nameof(ptvConverter));
        }
        /// <summary>
        /// The switch compares strings exactly, so a code in a different case or with padding falls
        /// through to the default case.
        /// </summary>
        public Optima.SituationRecord ToSituationRecord(string datexDob, string datexPhr)
        {
            Optima.SituationRecord record;

            switch (datexDob)
            {
                case datexDob_ACC:
                    record = DatexPhrToSituation.Accident(datexPhr);
                    break;
                case datexDob_ACT:
                    record = DatexPhrToSituation.Activity(datexPhr);
                    break;
                case datexDob_APL:
                    record = DatexPhrToSituation.ActionPlan(datexPhr);
                    break;
                case datexDob_AVS:
                    record = DatexPhrToSituation.ActionVS(datexPhr);
                    break;
                case datexDob_CTT:
                    record = DatexPhrToSituation.Ctt(datexPhr);
                    break;
                case datexDob_EQU:
                    record = DatexPhrToSituation.Equipment(datexPhr);
                    break;
                case datexDob_EXH:
                case datexDob_FOS:
                case datexDob_PRE:
                case datexDob_WDA:
                case datexDob_WIN:
                    record = DatexPhrToSituation.PoorEnvironment(datexPhr);
                    break;
                case datexDob_FER:
                case datexDob_DEC:
                    record = DatexPhrToSituation.TransitInformation(datexPhr);
                    break;
                case datexDob_INF:
                    record = DatexPhrToSituation.Information(datexPhr);
                    break;
                case datexDob_LOS:
                    record = DatexPhrToSituation.Abnormal(datexPhr);
                    break;
                case datexDob_INC:
                case datexDob_OHZ:
                case datexDob_MHZ:
                    record = DatexPhrToSituation.Obstruction(datexPhr);
                    break;
                case datexDob_OPA:
                case datexDob_RMT:
                    record = DatexPhrToSituation.MaintenanceWorks(datexPhr);
                    break;
                case datexDob_PAR:
                    record = DatexPhrToSituation.CarParks(datexPhr);
                    break;
                case datexDob_RES:
                    record = DatexPhrToSituation.RoadOrCarriageway(datexPhr);
                    break;
                case datexDob_ROU:
                    record = DatexPhrToSituation.Rou(datexPhr);
                    break;
                case datexDob_SNO:
                case datexDob_SHZ:
                    record = DatexPhrToSituation.Weather(datexPhr);
                    break;
                case datexDob_SNE:
                    record = DatexPhrToSituation.WinterDriving(datexPhr);
                    break;
                case datexDob_OCC:
                case datexDob_RCO:
                case datexDob_IVD:
                case datexDob_TTM:
                case datexDob_ODM:
                case datexDob_SIG:
                case datexDob_FLO:
                    record = DatexPhrToSituation.General(datexPhr);
                    break;
                // The fallback never returns null, so an unrecognised code still produces a
                // record: an obstruction listing only incident.
                default:
                    record = new Optima.GeneralObstruction
                    {
                        obstructionType = new Optima.ObstructionTypeEnum[]
                        {
                            Optima.ObstructionTypeEnum.incident
                        },
                    };
                    break;
            }

            return record;
        }

        /// <summary>
        /// Returns a Point for corrected type 1, a list holding one Linear for type 2, and null for
        /// any other type.
        /// </summary>
        public Optima.GroupOfLocations GetLocations(Libs.DataModels.SituationRecord src)
        {
            // because of existing data bug on PROD - XLSX import
            int fixedLocationType = (src.LocationType == 1 && src.ArcId != null) ? 2 : ((src.LocationType == 2 && src.ArcId == null) ? 1 : src.LocationType);
            // Example: a record stored as type 1 that has an ArcId is built as a line, and one
            // stored as type 2 without an ArcId is built as a point. Every other combination keeps
            // its stored type.
            Optima.GroupOfLocations? location = fixedLocationType switch
                                                {
                                                    1 => ToPoint(src),
                                                    2 => ToLine(src),
                                                    _ => null,
                                                };

            // Lane information is attached only to RES records, and only when the returned
            // location object is itself a Linear or a Point. For any other object the record
            // passes through without lanes.
            if (src.datexDob == datexDob_RES)
            {
                if (location is Optima.Linear linear)
                {
                    linear.supplementaryPositionalDescription = new Optima.SupplementaryPositionalDescription
                    {
                        affectedCarriagewayAndLanes = new Optima.AffectedCarriagewayAndLanes[]
                        {
                            new ()
                            {
                                // An unrecognised phrase gives a null lane array here rather than
                                // an empty one.
                                lane = ToLaneType(src.datexPhr)
                            }
                        }
                    };
                }
                else if (location is Optima.Point point)
                {
                    point.supplementaryPositionalDescription = new Optima.SupplementaryPositionalDescription
                    {
                        affectedCarriagewayAndLanes = new Optima.AffectedCarriagewayAndLanes[]
                        {
                            new ()
                            {
                                lane = ToLaneType(src.datexPhr)
                            }
                        }
                    };

                }
            }

            return location;
        }

        /// <summary>
        /// Values pair off into five levels, for example 7 or 8 → high. Zero, negative numbers and
        /// anything above 10 become unknown.
        /// </summary>
        public Optima.SeverityEnum ToSeverityEnum(int value)
        {
            return value switch
            {
                1 or 2 => Optima.SeverityEnum.lowest,
                3 or 4 => Optima.SeverityEnum.low,
                5 or 6 => Optima.SeverityEnum.medium,
                7 or 8 => Optima.SeverityEnum.high,
                9 or 10 => Optima.SeverityEnum.highest,
                _ => Optima.SeverityEnum.unknown,
            };
        }

        /// <summary>
        /// Y becomes latitude and X becomes longitude, each converted to float, so they are stored
        /// at single precision.
        /// </summary>
        private static Optima.GroupOfLocations ToPoint(Libs.DataModels.SituationRecord src)
        {
            return new Optima.Point
            {
                pointByCoordinates = new Optima.PointByCoordinates
                {
                    pointCoordinates = new Optima.PointCoordinates
                    {
                        latitude = System.Convert.ToSingle(src.Y),
                        longitude = System.Convert.ToSingle(src.X)
                    }
                }
            };
        }

        private Optima.GroupOfLocations ToLine( Libs.DataModels.SituationRecord src )
        {
            return new Optima.NonOrderedLocationGroupByList
            {
                locationContainedInGroup = new Optima.Location[]
                {
                    new Optima.Linear() {
                        // When OnBothDir is true, both directions are used. Otherwise an ArcId of
                        // 500000000 or more gives withLinearReferencingDirection, and anything
                        // lower, or a null ArcId (a lifted comparison yields false), gives
                        // againstLinearReferencingDirection. The Specified flag is set so the
                        // XmlSerializer writes the field at all.
                        linearWithinLinearElement = new Optima.LinearWithinLinearElement {
                            directionRelativeOnLinearSection = src.OnBothDir == true ? Optima.LinearReferencingDirectionEnum.bothDirections : (src.ArcId >= 500000000 ? Optima.LinearReferencingDirectionEnum.withLinearReferencingDirection : Optima.LinearReferencingDirectionEnum.againstLinearReferencingDirection),
                            linearElement = new Optima.LinearElement
                            {
                                roadNumber = ptvConverter.GetExternalArc(src.id_arc_vendor.ToString()).PtvId.ToString(),
                            },
                            directionRelativeOnLinearSectionSpecified = true
                        }
                    }
                },
            };
        }

        /// <summary>
        /// Each known phrase maps to a single-element lane array. Any other phrase returns null,
        /// which the null-forgiving operator hides from nullable analysis.
        /// </summary>
        private static Optima.LaneEnum[] ToLaneType(string datexPhr)
        {
            return datexPhr switch
            {
                laneType_LCA => new Optima.LaneEnum[] { Optima.LaneEnum.crawlerLane },
                laneType_LCB => new Optima.LaneEnum[] { Optima.LaneEnum.busLane },
                laneType_LCD => new Optima.LaneEnum[] { Optima.LaneEnum.slowVehicleLane },
                laneType_LCE => new Optima.LaneEnum[] { Optima.LaneEnum.emergencyLane },
                laneType_LCH => new Optima.LaneEnum[] { Optima.LaneEnum.hardShoulder },
                laneType_LCC => new Optima.LaneEnum[] { Optima.LaneEnum.middleLane },
                laneType_LCL => new Optima.LaneEnum[] { Optima.LaneEnum.leftLane },
                laneType_LCR => new Optima.LaneEnum[] { Optima.LaneEnum.rightLane },
                laneType_LCP => new Optima.LaneEnum[] { Optima.LaneEnum.overtakingLane },
                laneType_LCT => new Optima.LaneEnum[] { Optima.LaneEnum.turningLane },
                laneType_LCV => new Optima.LaneEnum[] { Optima.LaneEnum.heavyVehicleLane },
                laneType_LC1 => new Optima.LaneEnum[] { Optima.LaneEnum.lane1 },
                laneType_LC2 => new Optima.LaneEnum[] { Optima.LaneEnum.lane2 },
                laneType_LC3 => new Optima.LaneEnum[] { Optima.LaneEnum.lane3 },
                _ => null!,
            };
        }
    }
}
