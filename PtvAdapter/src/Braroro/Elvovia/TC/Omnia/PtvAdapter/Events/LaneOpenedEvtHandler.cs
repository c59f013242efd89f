/*
 * Replaces the lane-count incident on each reported street arc in the PTV Optima service. For each
 * event it fetches the arc's existing situation records and deletes those that carry a number of
 * operational lanes. Unless all lanes are open, it then builds a fresh DATEX II logical model
 * holding one record and pushes it with publish set. A refused delete or push is collected as an
 * error string instead of being thrown, so the rest of the batch still runs. Events are handled
 * one after another, and the deletes for an arc finish before its replacement is pushed.
 */
using TelroNia;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal class LaneOpenedEvtHandler : ILaneOpenedEvtHandler
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IXmlDocumentLinearLocationExtensionBuilder xmlDocumentLinearLocationExtensionBuilder;
        private readonly IXmlSerializer<D2LogicalModel> logicalModelSerializer;
        private readonly IJsonSerializer jsonSerializer;

        public LaneOpenedEvtHandler(IPtvOptimaApiClient ptvClient,
                                    IXmlDocumentLinearLocationExtensionBuilder xmlDocumentLinearLocationExtensionBuilder,
                                    IXmlSerializer<D2LogicalModel> logicalModelSerializer,
                                    IJsonSerializer jsonSerializer)
        {
            this.ptvClient = ptvClient;
            this.xmlDocumentLinearLocationExtensionBuilder = xmlDocumentLinearLocationExtensionBuilder;
            this.logicalModelSerializer = logicalModelSerializer;
            this.jsonSerializer = jsonSerializer;
        }

        public async Task<IEnumerable<LaneOpenedEvtProcessResult>> ProcessLaneOpenedEvt(IEnumerable<LaneOpenedEvt> evts)
        {
            // The whole incoming batch is logged as JSON before any PTV call, so later deletes and
            // pushes can be matched to the request.
            Logger.Debug("Start ProcessLaneOpenedEvt " + jsonSerializer.Serialize(evts));
            var results = new List<LaneOpenedEvtProcessResult>();

            // Each event gets its own error and id lists, so no result shares lists with another
            // arc.
            foreach (var evt in evts)
            {
                 var errors = new List<string>();
                 var deletedEvtIds = new List<string>();
                 string createdEvtId = null;

                 //deleting existing
                 var evtIds = (await ptvClient.GetAllSituationPublicationsByArcAsync(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode))
                                .Where(sr => !string.IsNullOrWhiteSpace(sr.impact.numberOfOperationalLanes))
                                .Select(ci => ci.id);

                 // Only records whose impact has a non-blank numberOfOperationalLanes were
                 // selected. Records built by the speed handler set only impactExtension, so they
                 // stay in place. When DeleteEvent returns false, an error entry is added and the
                 // loop goes on.
                 foreach (var id in evtIds)
                 {
                     if (ptvClient.DeleteEvent(id))
                     {
                         deletedEvtIds.Add(id);
                     }
                     else {
                         errors.Add("Error deleting event " + id);
                     }
                 }

                 //creating new event
                 if (!evt.AllOpened)
                 {
                    // A single clock reading is used for both the creation time and the version
                    // time of the replacement record.
                    var creationTime = Clock.Now;
                    // This GUID becomes the situation record id, and it is reported as
                    // CreatedEventId only if the push succeeds.
                    var newEvtId = Guid.NewGuid().ToString();
                    // The builder accepts a sequence of tuples. Here it gets exactly one, with no
                    // start time and the event's lane count.
                    var newEvt = BuildNumberOfLaneReductionEvent(new[] { (creationTime, null as DateTime?, evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode, evt.NumberOfOperationalLanes, newEvtId) });
                    // publish is set so the new incident is published as soon as it is
                    // pushed.
                    var pushResult = ptvClient.PushEvents(newEvt, publish: true);
                    // On failure, the error embeds the serialized XML model and the API response,
                    // so the rejected payload can be inspected.
                    if (pushResult.Success)
                    {
                        createdEvtId = newEvtId;
                    }
                    else {
                        errors.Add($"Error pushing event {logicalModelSerializer.Serialize(newEvt)} api result {pushResult.Response}");
                    }

                    results.Add(new LaneOpenedEvtProcessResult
                    {
                        CreatedEventId = createdEvtId,
                        DeletedEventIds = deletedEvtIds,
                        Errors = errors,
                        StreetReference = new OptimaStreetReference(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode)
                    });
                }
            }

            Logger.Debug("ProcessLaneOpenedEvt result " + jsonSerializer.Serialize(results));
            return results;
        }
        
        /// <summary>
        /// Wraps the tuples in one DATEX II logical model: exchange and publication headers, one
        /// situation with a random id, and one situation record per tuple, each using the caller's
        /// event id. For one tuple with 2 lanes, the output holds a single record with
        /// numberOfOperationalLanes "2", medium severity and a linear location built from the
        /// street id and tail node.
        /// </summary>
        private D2LogicalModel BuildNumberOfLaneReductionEvent(IEnumerable<(DateTime creationTime, DateTime? startDateTime, string streetId, string tailStreetNode, int numberOfOperationalLanes, string eventId)> values)
        {
            var result = new D2LogicalModel();

            // The supplier identity comes from the current UI culture. Its parent name is parsed
            // case-insensitively into CountryEnum, and its full name becomes the national
            // identifier. If parsing fails, TryParse leaves country at the enum's default value
            // and no error is raised.
            var ci = CultureInfo.CurrentUICulture;
            Enum.TryParse(ci.Parent.Name, true, out CountryEnum country);

            result.exchange = new TelroNia.Exchange
            {
                supplierIdentification = new InternationalIdentifier {
                    country = country,
                    nationalIdentifier = ci.Name
                },
                clientIdentification = "PtvAdapter"
            };

            result.payloadPublication = new SituationPublication
            {
                publicationCreator = new InternationalIdentifier()
                {
                    country = country,
                    nationalIdentifier = "PtvAdapter"
                },
                situation = new Situation[] {
                        new Situation
                        {
                            // The situation wrapper gets its own GUID. Only the record ids inside
                            // it are reported to callers and later matched for deletion.
                            id = Guid.NewGuid().ToString(),
                            version = "1",
                            headerInformation = new HeaderInformation
                            {
                                confidentiality = ConfidentialityValueEnum.internalUse,
                                informationStatus = InformationStatusEnum.real
                            },
                        }
                    }
            };

            var situationRecords = new List<SituationRecord>();
            foreach (var v in values)
            {
                // Each record starts from the factory template for "RCA", then its id, times and
                // version are overwritten.
                var s = DatexPhrToSituation.RoadOrCarriageway("RCA");

                s.id = v.eventId;
                s.situationRecordCreationTime = v.creationTime;
                s.situationRecordVersionTime = v.creationTime;
                s.version = "1";

                // The lane count is sent as its decimal string, so 2 becomes "2". This is the
                // field the delete filter checks for.
                s.impact = new Impact
                {
                    numberOfOperationalLanes = v.numberOfOperationalLanes.ToString(),
                };

                s.severity = SeverityEnum.medium;
                s.severitySpecified = true;

                // The location is one linear element whose extension is the root element of the
                // XML document built from the street id and tail node.
                s.groupOfLocations = new NonOrderedLocationGroupByList
                {
                    locationContainedInGroup = new TelroNia.Location[] {
                        new TelroNia.Linear
                        {
                            linearExtension = new TelroNia._ExtensionType
                            {
                                Any = new XmlElement[] {
                                    xmlDocumentLinearLocationExtensionBuilder
                                        .BuildXmlDocumentLinearLocationTDE(v.streetId, v.tailStreetNode)
                                        .DocumentElement
                                }
                            }
                        }
                    }
                };
                situationRecords.Add(s);
            }

            // All records are attached to the single situation created above.
            result.payloadPublication.situation[0].situationRecord = situationRecords.ToArray();

            return result;
        }
    }
}
