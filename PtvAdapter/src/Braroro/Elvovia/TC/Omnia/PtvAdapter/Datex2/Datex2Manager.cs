/*
 * Builds DATEX II-style model objects in the TelroNia types for a PTV-facing publication.
 * Controller plans become DynamicInterStageProgram records, with green start times taken from
 * interstage data that the IPtvScatsConverter returns. Situation records go through
 * IDatex2Translator, which picks the record subtype, severity and location, and this class then
 * fills in the shared header fields. ToSituationPublication takes the outputs of both conversions
 * and wraps them in one D2LogicalModel. Country, language and national identifier all come from
 * the UI culture captured at construction.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
    using Optima = TelroNia;
    internal class Datex2Manager : IDatex2Manager
    {
        /// <summary>
        /// Written as clientIdentification in the exchange header of every publication built here.
        /// </summary>
        private const string Client = "PTV ADAPTER";
        /// <summary>
        /// The culture is captured once in the constructor, so a later change to CurrentUICulture
        /// does not affect publications built by this instance.
        /// </summary>
        private readonly CultureInfo UiCulture;
        private readonly Optima.CountryEnum CountryEnum;
        private readonly IPtvScatsConverter ptvScatsConverter;
        private readonly IDatex2Translator translator;

        public Datex2Manager(IPtvScatsConverter ptvScatsConverter, IDatex2Translator translator)
        {
            this.ptvScatsConverter = ptvScatsConverter ?? throw new System.ArgumentNullException(nameof(ptvScatsConverter));
            this.translator = translator ?? throw new System.ArgumentNullException(nameof(translator));

            UiCulture = CultureInfo.CurrentUICulture;
            // The parent culture name (for example "de" for a UI culture of "de-DE") is matched
            // case-insensitively against the enum member names. If nothing matches, TryParse
            // leaves the enum's default value and the result is not checked.
            System.Enum.TryParse<Optima.CountryEnum>(UiCulture.Parent.Name, true, out var countryEnum);
            CountryEnum = countryEnum;
        }

        /// <summary>
        /// Returns one record per plan, in plan order, and an empty array for an empty list.
        /// CycleLength must have a value, because .Value throws when it is null, while a missing
        /// Offset becomes 0.
        /// </summary>
        public Optima.DynamicInterStageProgram[] GetDynamicInterstageProgramRecords(List<Libs.DataModels.ControllerPlan> plans)
        {
            var records = new List<Optima.DynamicInterStageProgram>();
            foreach (var plan in plans)
            {
                var phases = plan.GetPhaseData();
                var record = new Optima.DynamicInterStageProgram
                {
                    version = 1,
                    situationVersionTime = Libs.Abstractions.Clock.Now,
                    generalPublicComment = "General comment",
                    controllerID = plan.ControllerId,
                    cycleTime = plan.CycleLength.Value,
                    cycleTimeSpecified = true,
                    offset = plan.Offset.GetValueOrDefault(),
                    greenIntervalTiming = new Optima.GreenIntervalTiming[phases.Count],
                };

                // This lookup is done per plan, keyed by controller. A null collection is carried
                // through the ?. below and ends in the exception.
                IEnumerable<ControllerToPtvInterstageData> controllerInterstageCollection = ptvScatsConverter.GetInterstageData<ControllerToPtvInterstageData>(plan.ControllerId);
                // Item2 is used as the phase start time and Item1 as the phase id matched against
                // InterstageFrom/InterstageTo. Sorting by start time makes neighbouring entries
                // consecutive phases.
                List<(int, int)> orderedPhaseData = phases.OrderBy(X => X.Item2).ToList();

                // The loop is 1-based so that i-1 and i name a phase and the next one. The last
                // pass wraps from the final phase back to the first, so the array gets exactly one
                // entry per phase. Example: phases (A,0),(B,30),(C,60), cycle 90, every interstage
                // 5 gives A→B 25, B→C 55, C→A 85.
                for (int i = 1; i <= orderedPhaseData.Count; i++)
                {
                    ControllerToPtvInterstageData controllerInterstageData;
                    if (i < orderedPhaseData.Count)
                    {
                        controllerInterstageData = controllerInterstageCollection?.FirstOrDefault(id => id.InterstageFrom == orderedPhaseData[i - 1].Item1 && id.InterstageTo == orderedPhaseData[i].Item1);
                    }
                    else
                    {
                        controllerInterstageData = controllerInterstageCollection?.FirstOrDefault(id => id.InterstageFrom == orderedPhaseData[orderedPhaseData.Count - 1].Item1 &&
                                                                                                        id.InterstageTo == orderedPhaseData[0].Item1);
                    }

                    // A single missing from/to pair aborts the whole call, so no records are
                    // returned for any plan, not just this one.
                    if (controllerInterstageData == null)
                    {
                        throw new System.ArgumentException($"Skipping ControllerId: {plan.ControllerId} .SignalizationObjectID and Interstage duration not found in JSON mapping file");
                    }

                    int signalizationObjectID = controllerInterstageData.SignalizationObjectID;
                    // The green start is the next phase's start minus the interstage leading into
                    // it. For the wrap-around pair, the cycle end stands in for the first phase's
                    // start.
                    int greenStartTime = i < orderedPhaseData.Count ?
                                         (orderedPhaseData[i].Item2 - controllerInterstageData.InterstageDuration) :
                                         (record.cycleTime - controllerInterstageData.InterstageDuration);

                    record.greenIntervalTiming[i - 1] = new Optima.GreenIntervalTiming
                    {
                        greenStartTime = greenStartTime,
                        signalizationObjectID = signalizationObjectID
                    };
                }

                records.Add(record);
            }
            return records.ToArray();
        }


        /// <summary>
        /// Converts each record in input order. A null returned for an element is kept as a null
        /// entry in the array.
        /// </summary>
        public Optima.SituationRecord[] ToSituationRecords(List<Libs.DataModels.SituationRecord> records)
        {
            return records.Select( src =>
                                {
                                    return ToSituationRecord( src );
                                }
                            ).ToArray();
        }

        Optima.SituationRecord ToSituationRecord(Libs.DataModels.SituationRecord src )
        {
            // The translator chooses the concrete record subtype from the datexDob code. This
            // method then overwrites only the common fields, and only when a record came back.
            Optima.SituationRecord? record = translator.ToSituationRecord( src.datexDob, src.datexPhr );
            if( record != null )
            {
                // The id is blanked and the version fixed at "1", so no identity from the source
                // record is carried into the output.
                record.id = string.Empty;
                record.version = "1";
                record.probabilityOfOccurrence = Optima.ProbabilityOfOccurrenceEnum.certain;
                record.situationRecordCreationTime = Libs.Abstractions.Clock.Now;
                record.situationRecordVersionTime = Libs.Abstractions.Clock.Now;
                record.severity = translator.ToSeverityEnum(src.Severity);
                record.severitySpecified = true;
                // Returns null for location types other than 1 or 2 after the translator's
                // correction, so groupOfLocations can be null.
                record.groupOfLocations = translator.GetLocations( src );
                record.source = new Optima.Source
                {
                    sourceName = new()
                    {
                        values = new Optima.MultilingualStringValue[]
                        {
                            new ()
                            {
                                Value = "Operator",
                            },
                        }
                    }
                };
            }
            return record;
        }


        public Optima.D2LogicalModel ToSituationPublication(Optima.SituationRecord[] records, Optima.DynamicInterStageProgram[] controllerPlans)
        {
            // The same captured culture supplies the supplier and creator identifiers and the
            // payload language. publicationTime reads System.DateTime.Now, while the records use
            // Libs.Abstractions.Clock.Now.
            return new Optima.D2LogicalModel
            {
                exchange = new Optima.Exchange
                {
                    supplierIdentification = new Optima.InternationalIdentifier
                    {
                        country = CountryEnum,
                        nationalIdentifier = UiCulture.Name,
                    },
                    clientIdentification = Client,
                },
                payloadPublication = new Optima.SituationPublication
                {
                    lang = UiCulture.Parent.Name,
                    publicationCreator = new Optima.InternationalIdentifier
                    {
                        country = CountryEnum,
                        nationalIdentifier = UiCulture.Name
                    },
                    publicationTime = System.DateTime.Now,
                    situation = new Optima.Situation[]
                    {
                                        new ()
                                        {
                                            // The situation holds exactly one entry. Null or empty
                                            // record and plan arrays are replaced by null rather
                                            // than an empty array, and the extension object is
                                            // only created when there is at least one plan.
                                            version = "1",
                                            headerInformation = new Optima.HeaderInformation
                                                        {
                                                            confidentiality = Optima.ConfidentialityValueEnum.noRestriction,
                                                            informationStatus = Optima.InformationStatusEnum.real
                                                        },
                                            situationRecord = (records != null && records.Any()) ? records : null,
                                    }
                    },
                    situationPublicationExtension = (controllerPlans != null && controllerPlans.Any()) ?
                                                     new Optima._SituationPublicationExtensionType
                                                     {
                                                         signalActionPublication = controllerPlans,
                                                     } : null
                }
            };
        }
    }
}
