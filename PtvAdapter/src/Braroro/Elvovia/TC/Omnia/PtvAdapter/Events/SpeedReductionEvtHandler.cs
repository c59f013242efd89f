/*
 * Manages speed-limit incidents on street arcs in the PTV Optima service. Both entry points first
 * fetch the arc's existing situation records and delete those that carry an impact extension,
 * which is where speed limits are stored. The deletion path stops there. The reduction path then
 * builds a DATEX II model whose impact extension holds the new absolute speed, and pushes it with
 * publish set. Refused deletes and pushes become error strings in each arc's result rather than
 * exceptions, and arcs are processed in order, with deletes before the push.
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
    internal class SpeedReductionEvtHandler : ISpeedReductionEvtHandler
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IXmlDocumentLinearLocationExtensionBuilder xmlDocumentLinearLocationExtensionBuilder;
        private readonly IXmlSerializer<D2LogicalModel> logicalModelSerializer;
        private readonly IJsonSerializer jsonSerializer;

        public SpeedReductionEvtHandler(IPtvOptimaApiClient ptvClient,
                                        IXmlDocumentLinearLocationExtensionBuilder xmlDocumentLinearLocationExtensionBuilder,
                                        IXmlSerializer<D2LogicalModel> logicalModelSerializer,
                                        IJsonSerializer jsonSerializer)
        {
            this.ptvClient = ptvClient;
            this.xmlDocumentLinearLocationExtensionBuilder = xmlDocumentLinearLocationExtensionBuilder;
            this.logicalModelSerializer = logicalModelSerializer;
            this.jsonSerializer = jsonSerializer;
        }

        /// <summary>
        /// Removes the speed-limit records on each arc without creating any, and returns one result
        /// per input event in input order.
        /// </summary>
        public async Task<IEnumerable<SpeedLimitDeletedEvtProcessResult>> ProcessSpeedLimitDeletedEvt(IEnumerable<SpeedLimitDeletedEvt> evts)
        {
            Logger.Debug("Start ProcessSpeedLimitDeletedEvt " + jsonSerializer.Serialize(evts));
            var results = new List<SpeedLimitDeletedEvtProcessResult>();

            foreach (var evt in evts)
            {
                 var errors = new List<string>();
                 var deletedEvtIds = new List<string>();

                 //deleting existing
                 var evtIds = (await ptvClient.GetAllSituationPublicationsByArcAsync(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode))
                                .Where( sr => sr.impact.impactExtension != null)
                                .Select(ci => ci.id);

                 // Selection keys on a non-null impactExtension. Lane-count records built by the
                 // lane handler set none, so they stay in place. When DeleteEvent returns false,
                 // the failure is recorded and the loop moves on.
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

                // A result is added for every event even when nothing matched. That result has
                // empty DeletedEventIds and Errors, so its Success is true.
                results.Add(new SpeedLimitDeletedEvtProcessResult
                {
                    DeletedEventIds = deletedEvtIds,
                    Errors = errors,
                    StreetReference = new OptimaStreetReference(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode)
                });
            }

            Logger.Debug("ProcessSpeedLimitDeletedEvt result " + jsonSerializer.Serialize(results));
            return results;
        }

        /// <summary>
        /// Replaces each arc's speed-limit records with one new record. There is no condition on
        /// the event, so every event leads to a push attempt and exactly one result.
        /// </summary>
        public async Task<IEnumerable<SpeedReductionEvtProcessResult>> ProcessSpeedReductionEvt(IEnumerable<SpeedReductionEvt> evts)
        {
            Logger.Debug("Start ProcessSpeedReductionEvt " + jsonSerializer.Serialize(evts));
            var results = new List<SpeedReductionEvtProcessResult>();

            foreach (var evt in evts)
            {
                var errors = new List<string>();
                var deletedEvtIds = new List<string>();
                string createdEvtId = null;

                //deleting existing
                var evtIds = (await ptvClient.GetAllSituationPublicationsByArcAsync(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode))
                               .Where(sr => sr.impact.impactExtension != null)
                               .Select(ci => ci.id);

                // Old records are deleted before the push. A failed delete is only recorded, so
                // the push still goes ahead and the old record may remain beside the new one.
                foreach (var id in evtIds)
                {
                    if (ptvClient.DeleteEvent(id))
                    {
                        deletedEvtIds.Add(id);
                    }
                    else
                    {
                        errors.Add("Error deleting event " + id);
                    }
                }

                //creating new event
                var creationTime = Clock.Now;
                // The GUID becomes the record id and, after a successful push, the CreatedEventId.
                // Creation and version times share the one clock reading taken just above.
                var newEvtId = Guid.NewGuid().ToString();
                // One tuple is passed, with no start time and MaxSpeed as the speed value.
                var newEvt = BuildSpeedReductionEvent(new[] { (creationTime, null as DateTime?, evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode, evt.MaxSpeed, newEvtId) });
                // The record is pushed with publish set, the same way lane-count records are.
                var pushResult = ptvClient.PushEvents(newEvt, publish: true);
                // On failure, the error embeds the serialized XML model and the API response, so
                // the rejected payload can be inspected.
                if (pushResult.Success)
                {
                    createdEvtId = newEvtId;
                }
                else
                {
                    errors.Add($"Error pushing event {logicalModelSerializer.Serialize(newEvt)} api result {pushResult.Response}");
                }

                results.Add(new SpeedReductionEvtProcessResult
                {
                    CreatedEventId = createdEvtId,
                    DeletedEventIds = deletedEvtIds,
                    Errors = errors,
                    StreetReference = new OptimaStreetReference(evt.StreetReference.StreetId, evt.StreetReference.TailStreetNode)
                });
            }

            Logger.Debug("ProcessSpeedReductionEvt result " + jsonSerializer.Serialize(results));
            return results;
        }

        /// <summary>
        /// Builds the same envelope as the lane builder: a culture-derived country, one situation
        /// with a random GUID and one record per tuple. Only the impact differs: it carries the
        /// speed in an extension element instead of a lane count.
        /// </summary>
        private D2LogicalModel BuildSpeedReductionEvent(IEnumerable<(DateTime creationTime, DateTime? startDateTime, string streetId, string tailStreetNode, int maxSpeed, string eventId)> values)
        {
            var result = new D2LogicalModel();

            // If the UI culture's parent name does not parse to a CountryEnum member, TryParse
            // leaves country at the enum's default value and no error is raised.
            var ci = CultureInfo.CurrentUICulture;
            Enum.TryParse(ci.Parent.Name, true, out CountryEnum country);

            result.exchange = new TelroNia.Exchange
            {
                supplierIdentification = new InternationalIdentifier
                {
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
                // Each record starts from the factory template for "RCA". It then gets the
                // caller's id, version "1", and identical creation and version times.
                var s = DatexPhrToSituation.RoadOrCarriageway("RCA");

                s.id = v.eventId;
                s.situationRecordCreationTime = v.creationTime;
                s.situationRecordVersionTime = v.creationTime;
                s.version = "1";

                // Only impactExtension is set on the impact, and that is what both delete filters
                // in this class match on. For maxSpeed 50, the extension element holds
                // velocityAbsolute 50.
                s.impact = new Impact
                {
                    impactExtension = new _ExtensionType
                    {
                        Any = new XmlElement[] { BuildXmlDocumentImpactExtension(v.maxSpeed).DocumentElement }
                    }
                };

                // Severity is fixed at medium. severitySpecified must be true, or the XML
                // serializer leaves the value out.
                s.severity = SeverityEnum.medium;
                s.severitySpecified = true;

                // The location is a linear element wrapping the XML built from the street id and
                // tail node.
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

        /// <summary>
        /// Parses a small XML template into a document whose root is impactExtension, and the
        /// caller keeps only DocumentElement. The inner trafficImpactExtension declares the DATEX
        /// II schema namespace as its default, so velocityAbsolute falls in that namespace while
        /// the outer impactExtension has none.
        /// </summary>
        private XmlDocument BuildXmlDocumentImpactExtension(int maxSpeed)
        {
            // maxSpeed is an int, so the interpolated text is a plain integer such as 50. The
            // leading whitespace is accepted because the text has no XML declaration.
            var xmlDocTemplate = $@"
	            <impactExtension>
		            <trafficImpactExtension xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://datex2.eu/schema/2/2_0"">
				            <velocityAbsolute>{maxSpeed}</velocityAbsolute>
		            </trafficImpactExtension>
	            </impactExtension>
            ";

            var xDoc = new XmlDocument();
            // LoadXml throws an XmlException if the text is not well-formed XML.
            xDoc.LoadXml(xmlDocTemplate);

            return xDoc;
        }
    }
}
