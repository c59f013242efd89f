/*
 * Exposes a remote HTTP API through IPtvOptimaApiClient. Each public method picks an endpoint,
 * query parameters and body, then hands off to one of three private senders: SendRequest
 * (synchronous, POST by default, returns the raw response), DeleteRequest (returns a bool) and
 * SendRequestAsync (a GET with an XML Accept header, returns an XmlDocument). Every sender builds
 * its request through CreateRequestAsync, which attaches the shared sessionId as the "session"
 * parameter, and on a 401 it retries exactly once with a refreshed id that runs LoginAsync first.
 * LoginAsync is the only writer of sessionId, and loginLock keeps logins from overlapping. The
 * senders catch and log their own exceptions, and the public methods turn a failed response into
 * false, null, an empty XmlDocument or an empty collection; many synchronous members block on
 * async calls with .Result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using System.Xml.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using System.Dynamic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    internal sealed class PtvOptimaApiClient : IPtvOptimaApiClient
    {
        private readonly IPtvOptimaRestClientConfig config;
        private readonly IRestClient restClient;
        /// <summary>
        /// Serializes pushed D2LogicalModel events and deserializes situation publications read
        /// back from the server.
        /// </summary>
        private readonly IXmlSerializer<TelroNia.D2LogicalModel> xmlSerializerLogicalModel;
        private readonly ICrypter security;
        private readonly IJsonSerializer jsonSerializer;
        /// <summary>
        /// Admits one holder at a time, and LoginAsync holds it for its whole retry loop, so a
        /// second caller waits until the first has finished writing sessionId.
        /// </summary>
        private SemaphoreSlim loginLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Token from the last successful login, sent as the "session" query parameter on every
        /// request the three senders build; it is null until a login succeeds and is written only
        /// by LoginAsync.
        /// </summary>
        private string sessionId;

        public PtvOptimaApiClient(IPtvOptimaRestClientConfig config, IRestClient restClient, IXmlSerializer<TelroNia.D2LogicalModel> xmlSerializerLogicalModel, ICrypter security, IJsonSerializer jsonSerializer)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            this.restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));
            this.xmlSerializerLogicalModel = xmlSerializerLogicalModel;
            this.security = security ?? throw new ArgumentNullException(nameof(security));
            this.jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }

        public bool ForceTreEngineSim()
        {
            // Posts an empty body with forced=true in the query; the result is true only when the
            // response passes IsValid.
            return SendRequest(config.EndPoints.ForceTreEngineSim, string.Empty, new Dictionary<string, string> { { "forced", "true" } }).IsValid();
        }

        public bool PushMeasurements(XmlDocument xml)
        {
            return SendRequest(config.EndPoints.PushMeasurements, xml.OuterXml).IsValid();
        }

        public bool PushMeasurements(string xml)
        {
            return SendRequest(config.EndPoints.PushMeasurements, xml).IsValid();
        }

        public bool PushInterstageData(string xml)
        {
            return SendRequest(config.EndPoints.PushInterstageData, xml).IsValid();
        }

        public bool PushPlateTags(string csv)
        {
            // The CSV text goes out with a text/csv content type instead of the default XML one.
            return SendRequest(config.EndPoints.PushPlateTags, csv, contentType: RestContentType.Text_CSV).IsValid();
        }

        public IRestResponse PushEvents(string xml, bool publish)
        {
            // publish becomes the uppercase query value TRUE or FALSE, and unlike the
            // bool-returning pushes, the raw response is returned so the caller can read its body.
            return SendRequest(config.EndPoints.PushEvents, xml, new Dictionary<string, string> { { "publish", publish ? "TRUE" : "FALSE" } }, restEncoding: RestEncoding.UTF8NoBOM);
        }
        public PtvOptimaApiPushEventsResultDto PushEvents(TelroNia.D2LogicalModel logicalModel, bool publish)
        {
            // Counts situation records across every situation; the server's reply is later checked
            // for exactly this number.
            var count = (logicalModel.payloadPublication as TelroNia.SituationPublication).situation.SelectMany(s => s.situationRecord).Count();
            // The body is serialized as UTF-8 without a BOM, matching the UTF8NoBOM encoding that
            // the string overload uses. The publish argument is handed on.
            var response = PushEvents(xmlSerializerLogicalModel.Serialize(logicalModel, new UTF8Encoding(false)), publish);
            // SendRequest returns null after an exception; that push is reported as unsuccessful.
            var content = response?.Content?.ReadAsString();
            // Success needs a valid status and a body containing "OK: wrote N/N", where N is the
            // record count; with 3 records the text must include "OK: wrote 3/3", so a reply of
            // "OK: wrote 2/3" fails.
            var result = response.IsValid() && content.Contains($"OK: wrote {count}/{count}");

            return new PtvOptimaApiPushEventsResultDto { Success = result, Response = content };
        }

        public bool PushGreenPercentageSamples(XmlDocument xml)
        {
            // Reuses the events endpoint with publish fixed to TRUE and asks for an XML Accept
            // header, which the other pushes do not.
            return SendRequest(config.EndPoints.PushEvents, xml.OuterXml, new Dictionary<string, string> { { "publish", "TRUE" } }, withHeaderAccept: true).IsValid();
        }

        public XmlDocument PushScenario(XmlDocument xml)
        {
            // The reply is converted with the response's ToXmlDocument extension rather than
            // checked with IsValid first.
            return SendRequest(config.EndPoints.PushScenario, xml.OuterXml).ToXmlDocument();
        }

        public XmlDocument PushSimulationGroup(XmlDocument xml)
        {
            return SendRequest(config.EndPoints.PushSimulationGroup, xml.OuterXml).ToXmlDocument();
        }

        public bool DeleteScenario(int id)
        {
            // The configured endpoint is a format string whose {0} slot takes the id, so a
            // template ending in /{0} with id 5 ends in /5.
            return DeleteRequest(string.Format(config.EndPoints.DeleteScenario, id));
        }

        public bool DeleteSimulationGroup(int id)
        {
            return DeleteRequest(string.Format(config.EndPoints.DeleteSimulationGroup, id));
        }

        public bool DeleteEvent(string id)
        {
            // Unlike the other deletes, this one POSTs to a fixed endpoint and carries the id in
            // the request content instead of the path.
            return DeleteRequest(config.EndPoints.DeleteEvent, RestMethod.POST, content: new Dictionary<string, string>() { { "id", id } });
        }

        public KpiResult[] GetKpiResults(int simulationGroupId)
        {
            var response = SendRequest(string.Format(config.EndPoints.GetKpiResultsBySimulationGroup, simulationGroupId), "fakeContent", contentType: RestContentType.Application_JSON);

            // A response that fails IsValid yields null rather than an empty array.
            return response.IsValid()
                ? (jsonSerializer.Deserialize<KpiResultsResponse>(response.Content?.ReadAsString())).KpiResults
                : null;
        }

        public KpiResult[] GetKpiResults(int providerId, bool onlyBase)
        {
            // The body is an ExpandoObject, so it serializes to a JSON object with lastSimulation
            // set to true and onlyBase taken from the argument.
            dynamic body = new ExpandoObject();
            body.lastSimulation = true;
            body.onlyBase = onlyBase;

            // body is dynamic, so this call is bound at run time and its result is typed dynamic;
            // IsValid is an extension method and cannot be called through dynamic, hence the casts
            // to IRestResponse below. The positional arguments mean no query parameters, no forced
            // re-login and no Accept header.
            dynamic response = SendRequest(string.Format(config.EndPoints.GetKpiResultsByProviderId, providerId), jsonSerializer.Serialize(body), null, false, false, RestContentType.Application_JSON);

            if (((IRestResponse)response).IsValid())
            {
                // If deserialization gives null, the null-conditional makes the method return null
                // instead of reading KpiResults.
                return jsonSerializer.Deserialize<KpiResultsResponse>(((IRestResponse)response).Content?.ReadAsString())?.KpiResults;
            }
            else
            {
                Logger.Warn("Invalid response");
            }

            return null;
        }

        public XmlDocument StartTreEngine()
        {
            // Uses the same endpoint as GetTrcEngineStatus and differs only in the action query
            // value; it blocks until the async GET completes.
            return SendRequestAsync(config.EndPoints.GetTreEngine, new Dictionary<string, string> { { "action", "startSim" } }).Result;
        }

        public XmlDocument GetTrcEngineStatus()
        {
            return SendRequestAsync(config.EndPoints.GetTreEngine, new Dictionary<string, string> { { "action", "status" } }).Result;
        }

        public XmlDocument GetHarmonized(DateTime? startTime, DateTime? endTime)
        {
            var queryParams = new Dictionary<string, string>();
            // Each bound is optional and left out of the query when null, so two nulls send no
            // query parameters at all.
            if (startTime.HasValue)
            {
                queryParams.Add("startTime", startTime.Value.ToStringLocal());
            }
            if (endTime.HasValue)
            {
                queryParams.Add("endTime", endTime.Value.ToStringLocal());
            }
            return SendRequestAsync(config.EndPoints.GetHarmonized, queryParams).Result;
        }

        public XmlDocument GetSimGroupStatus(int simGroupId)
        {
            var queryParams = new Dictionary<string, string>();

            // The path is built from the id rather than taken from config, and the empty
            // dictionary adds no query parameters.
            return SendRequestAsync($"datex-interface/simulation/group/{simGroupId}", queryParams).Result;
        }

        public XmlDocument GetAllSimulationsGroups()
        {
            return SendRequestAsync("datex-interface/simulation/group").Result;
        }
      
        public XmlDocument GetAllScenarios()
        {
            return SendRequestAsync("datex-interface/scenario").Result;
        }

        public XmlDocument GetShortTermSimulationStatus()
        {
            return SendRequestAsync(config.EndPoints.GetShortTermSimulationStatus, new Dictionary<string, string> { { "action", "status" } }).Result;
        }

        public XmlDocument GetMidTermSimulationStatus()
        {
            // 418 is handed in as a valid status code to both IsValid and ToXmlDocument inside
            // SendRequestAsync.
            return SendRequestAsync(config.EndPoints.GetMidTermSimulationStatus, new Dictionary<string, string> { { "action", "status" } }, validStatusCodes: new int[] { 418 }).Result;
        }

        public XmlDocument GetShortTermForecasts(DateTime startTime, DateTime endTime, int? simulationId)
        {
            // The stopwatch spans building the query and the blocking request, so the logged time
            // covers the whole call.
            var sw = new Stopwatch();
            sw.Start();

            var endpoint = config.EndPoints.GetTermForecasts;
            var queryParams = new Dictionary<string, string> { { "startTime", startTime.ToStringLocal() }, { "endTime", endTime.ToStringLocal() } };
            // A simulation id is sent as simid; without one, the query asks for
            // simulationtype=shortterm, which the log below reports as base.
            if (simulationId.HasValue)
            {
                queryParams.Add("simid", simulationId.Value.ToString());
            }
            else
            {
                queryParams.Add("simulationtype", "shortterm");
            }

            var result = SendRequestAsync(endpoint, queryParams).Result;

            Logger.Info($"Requested ShortTermForecasts: start={startTime.ToStringLocal()}, end={endTime.ToStringLocal()}, simulationId={(!simulationId.HasValue ? "base" : simulationId.Value.ToString())}. elapsed {sw.Elapsed.TotalMilliseconds} ms");

            return result;
        }

        public XmlDocument GetSimGroupData(int simGroupId)
        {
            // The group id is sent as the simulationgroup query value to a fixed path.
            var queryParams = new Dictionary<string, string> { { "simulationgroup", simGroupId.ToString() } };

            return SendRequestAsync("datex-interface/orca2/rlin/simulationGroup/strt", queryParams).Result;
        }
    
        public XmlDocument GetMidTermForecasts(DateTime startTime, DateTime endTime)
        {
            var endpoint = config.EndPoints.GetTermForecasts;
            // Same endpoint as the short-term forecasts, but always with simulationtype=midterm
            // and never a simulation id.
            var queryParams = new Dictionary<string, string> { { "simulationtype", "midterm" }, { "startTime", startTime.ToStringLocal() }, { "endTime", endTime.ToStringLocal() } };

            return SendRequestAsync(endpoint, queryParams).Result;
        }

        public XmlDocument GetAvailableKpis()
        {
            return SendRequestAsync(config.EndPoints.GetKpis, new Dictionary<string, string> { { "request", "getFeature" }, { "typeName", "optima:kpid" } }).Result;
        }

        public XmlDocument GetKpiValue(string id)
        {
            // viewparams carries the id behind a kpid: prefix, so id 7 is sent as kpid:7.
            return SendRequestAsync(config.EndPoints.GetKpi, new Dictionary<string, string> { { "request", "getFeature" }, { "typeName", "optima:kpi_dataview" }, { "viewparams", "kpid:" + id } }).Result;
        }
        public async Task<TelroNia.D2LogicalModel> GetAllSituationPublicationsAsync()
        {
            // SendRequestAsync yields an empty XmlDocument on failure, and its OuterXml is an
            // empty string, so a failed call skips to returning null without the warning.
            var documentResult = await SendRequestAsync(config.EndPoints.GetSituationPublications);
            if (!string.IsNullOrWhiteSpace(documentResult.OuterXml))
            {
                if (xmlSerializerLogicalModel.TryDeserialize(documentResult.OuterXml, out var logicalModel, out var exception))
                {
                    // Only a SituationPublication payload is accepted; a model that deserializes
                    // but carries another payload type reaches the warning with a null exception,
                    // so nothing follows the period in the message.
                    if (logicalModel.payloadPublication is TelroNia.SituationPublication situationPublication)
                    {
                        // A null or empty situation list is only logged; the model is still
                        // returned.
                        if (situationPublication.situation == null || !situationPublication.situation.Any())
                        {
                            Logger.Info("Empty Situation Publication - no Optima events");
                        }
                        return logicalModel;
                    }
                }
                Logger.Warn($"Invalid Situation Publication. {exception?.Message}");
            }
            return null;
        }

        /// <summary>
        /// Logins are serialized through loginLock, so two concurrent 401 retries log in one after the
        /// other rather than at the same time. Makes up to MaxAttempts tries, waiting 10 s only
        /// after a non-OK status; a thrown exception retries at once. If every attempt fails, the
        /// previous sessionId is returned unchanged, which may be null.
        /// </summary>
        public async Task<string> LoginAsync()
        {
            await loginLock.WaitAsync();
            try
            {
                // attempt counts from 1, and a break on success leaves it at or below MaxAttempts,
                // which is how the check after the loop tells success from exhaustion.
                var attempt = 1;
                while (attempt <= config.MaxAttempts)
                {
                    try
                    {
                        // Built without a session id, so CreateRequestAsync does not call back
                        // into LoginAsync while loginLock is held.
                        var request = await CreateRequestAsync(config.EndPoints.Login, RestMethod.POST);
                        // The stored password is decrypted on each attempt and sent with the
                        // username as request content.
                        request.AddContent(new Dictionary<string, string>
                        {
                            { "username", config.Username },
                            { "password", security.Decrypt(config.Password) }
                        });

                        Logger.Debug($"Logging in to PTV API server... Attempt {attempt} / {config.MaxAttempts}");
                        var response = await restClient.SendRequestAsync(request);
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            // The whole response body, read as a string, becomes the session id.
                            sessionId = response.Content?.ReadAsString();
                            Logger.Debug($"User with username {config.Username} has successfully logged in");
                            break;
                        }
                        else
                        {
                            Logger.Warn($"Error during logging {response.StatusCode}");
                            // The 10 s wait also follows the last failed attempt: with MaxAttempts
                            // 3 and three non-OK replies, the method waits about 30 s in total
                            // before returning.
                            await Task.Delay(TimeSpan.FromSeconds(10));
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the message is logged and there is no delay, so an attempt that
                        // throws is followed at once by the next one.
                        Logger.Error(e.Message);
                    }

                    attempt++;
                }

                // With MaxAttempts at zero or below, the loop never runs and attempt stays 1, so
                // this branch still logs.
                if (attempt > config.MaxAttempts)
                {
                    Logger.Info("Max login attempts reached");
                }
                return sessionId;
            }
            finally
            {
                loginLock.Release();
            }
        }

        public void Logout()
        {
            // Uses the same attempt loop as LoginAsync, but runs synchronously and does not pause
            // between tries.
            var attempt = 1;
            while (attempt <= config.MaxAttempts)
            {
                try
                {
                    // Carries the current session id without refreshing it, so a 401 here is not
                    // retried with a new login; sessionId is left as it is after logging out.
                    var request = CreateRequestAsync(config.EndPoints.Logout, RestMethod.GET, withSessionId: true).Result;

                    Logger.Debug($"Logging out from PTV API server... Attempt {attempt} / {config.MaxAttempts}");
                    var response = restClient.SendRequest(request);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        Logger.Debug($"User with username {config.Username} has successfully logged out");
                        break;
                    }
                    else
                    {
                        Logger.Info(response.StatusCode.ToString());
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e.Message);
                }

                attempt++;
            }

            if (attempt > config.MaxAttempts)
            {
                Logger.Info("Max logout attempts reached");
            }
        }

        /// <summary>
        /// With withRefreshedSessionId set, a full login runs before the session parameter is read,
        /// so the retried request carries the new id. LoginAsync takes the semaphore; it must not
        /// be called while loginLock is already held, because the semaphore is not re-entrant and the call
        /// would deadlock.
        /// </summary>
        private async Task<IRestRequest> CreateRequestAsync(string endpoint, RestMethod method, IDictionary<string, string> queryParams = null, bool withSessionId = false, bool withRefreshedSessionId = false, bool withHeaderAccept = false)
        {
            var request = await restClient.CreateRequestAsync(endpoint, method);
            request.AddParameters(queryParams);
            if (withSessionId)
            {
                if (withRefreshedSessionId)
                {
                    await LoginAsync();
                }
                // sessionId is read after any login above, so a refreshed id is used; it can still
                // be null if no login has succeeded.
                request.AddParameter("session", sessionId);
            }
            if (withHeaderAccept)
            {
                // Sets only the Accept header; the body's content type is set later by the caller.
                request.AddHeaderAccept(RestContentType.Application_XML);
            }
            return request;
        }

        /// <summary>
        /// Sends a request that carries the session id and reports success as a bool; any exception
        /// is logged and turned into false.
        /// </summary>
        private bool DeleteRequest(string endpoint, RestMethod method = RestMethod.DELETE, Dictionary<string, string> queryParams = null, Dictionary<string, string> content = null, bool withRefreshedSessionId = false, bool withHeaderAccept = false)
        {
            try
            {
                // Blocks on request creation, which includes a full login when
                // withRefreshedSessionId is set.
                var request = CreateRequestAsync(endpoint, method, queryParams, true, withRefreshedSessionId, withHeaderAccept).Result;
                if (content != null)
                {
                    // Content is attached after creation, so the retry below rebuilds the request
                    // and adds the content again.
                    request.AddContent(content);
                }
                var response = restClient.SendRequest(request);
                if (response.IsValid())
                {
                    return true;
                }
                // A 401 on the first try repeats the whole call with withRefreshedSessionId true;
                // because the retry passes true, a second 401 falls through to the warning, so at
                // most two requests are made.
                if (response.StatusCode == HttpStatusCode.Unauthorized && !withRefreshedSessionId)
                {
                    return DeleteRequest(endpoint, method, queryParams, content, true, withHeaderAccept); // making one retry
                }
                Logger.Warn($"Unexpected response on {endpoint}. Status: {response.StatusCode}. Content: {response.Content}");
                return false;
            }
            catch (Exception e)
            {
                Logger.Error($"Error on delete {restClient.BaseAddress}{endpoint}. {e.Message}", e);
                return false;
            }
        }

        /// <summary>
        /// Synchronous sender for the pushes and JSON reads: a POST with an XML body by default. It
        /// returns the response even when it fails IsValid, so callers can inspect it, and returns
        /// null when an exception is thrown.
        /// </summary>
        private IRestResponse SendRequest(string endpoint, string content, IDictionary<string, string> queryParams = null, bool withRefreshedSessionId = false, bool withHeaderAccept = false,
            RestContentType contentType = RestContentType.Application_XML, RestEncoding restEncoding = RestEncoding.UTF8, RestMethod restMethod = RestMethod.POST)
        {
            try
            {
                var request = CreateRequestAsync(endpoint, restMethod, queryParams, true, withRefreshedSessionId, withHeaderAccept).Result;
                // Content, content type and encoding are applied to each fresh request, so the
                // retry sends the same body.
                request.AddContent(content, contentType, restEncoding);
                var response = restClient.SendRequest(request);
                if (response.IsValid())
                {
                    return response;
                }
                // Same single 401 retry as DeleteRequest, forwarding every original argument
                // except the refresh flag, which becomes true.
                if (response.StatusCode == HttpStatusCode.Unauthorized && !withRefreshedSessionId)
                {
                    return SendRequest(endpoint, content, queryParams, true, withHeaderAccept, contentType, restEncoding, restMethod); // making one retry
                }
                Logger.Warn($"Unexpected response on {endpoint}. Status: {response.StatusCode}. Content: {response.Content}");
                return response;
            }
            catch (Exception e)
            {
                Logger.Error($"Error on push " + endpoint, e);
                return null;
            }
        }

        /// <summary>
        /// GET sender for XML reads that always attaches the session id and an XML Accept header;
        /// failures, including thrown exceptions, come back as an empty XmlDocument rather than
        /// null.
        /// </summary>
        private async Task<XmlDocument> SendRequestAsync(string endpoint, IDictionary<string, string> queryParams = null, bool withRefreshedSessionId = false, int[] validStatusCodes = null)
        {
            try
            {
                var request = await CreateRequestAsync(endpoint, RestMethod.GET, queryParams, true, withRefreshedSessionId, true);
                var response = await restClient.SendRequestAsync(request);
                // validStatusCodes goes to both the check and the conversion, so the same list
                // governs both steps.
                if (response.IsValid(validStatusCodes))
                {
                    return response.ToXmlDocument(validStatusCodes);
                }
                if (response.StatusCode == HttpStatusCode.Unauthorized && !withRefreshedSessionId)
                {
                    // One retry after re-login; the flag passed as true stops any further
                    // recursion.
                    return await SendRequestAsync(endpoint, queryParams, true, validStatusCodes); // making one retry
                }
                Logger.Warn($"Unexpected response on {endpoint}. Status: {response.StatusCode}. Content: {response.Content}");
                return new XmlDocument();
            }
            catch (Exception e)
            {
                Logger.Error($"Error on get {restClient.BaseAddress}{endpoint}. {e.Message}", e);
                return new XmlDocument();
            }
        }

        public async Task<IEnumerable<TelroNia.SituationRecord>> GetAllSituationPublicationsByArcAsync(string streetId, string tailStreetNodeId)
        {
            var logicalModel = await GetAllSituationPublicationsAsync();
            // A failed or invalid read gives an empty sequence rather than null.
            if (logicalModel == null) return Enumerable.Empty<TelroNia.SituationRecord>();

            // Keeps records whose location group is a NonOrderedLocationGroupByList, then looks
            // only at the first location in that group, read as Linear, and at its
            // linearExtension.Any elements. A record matches when one of those elements has child
            // nodes named streetID and tailStreetNodeID whose inner text equals the arguments
            // exactly (case-sensitive): for "12" and "34", the element needs a streetID of 12 and
            // a tailStreetNodeID of 34. ToList runs the filter before returning.
            return ((logicalModel.payloadPublication as TelroNia.SituationPublication)
                    .situation.SelectMany(s => s.situationRecord).Where(s => s?.groupOfLocations != null && s.groupOfLocations is TelroNia.NonOrderedLocationGroupByList))
                .Where(s => ((s.groupOfLocations as TelroNia.NonOrderedLocationGroupByList).locationContainedInGroup
                    ?.FirstOrDefault() as TelroNia.Linear)
                    .linearExtension
                    .Any.Any(a => a.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.Name == "streetID").InnerText.Equals(streetId)
                            && a.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.Name == "tailStreetNodeID").InnerText.Equals(tailStreetNodeId)))
                .ToList();
        }

        public List<Subnetwork> GetSubnetworks()
        {
            // A GET through SendRequest, which still attaches the body fakeContent as JSON; an
            // invalid response gives an empty list.
            var response = SendRequest("optimissim/subnetwork", "fakeContent", contentType: RestContentType.Application_JSON, restMethod: RestMethod.GET);

            return response.IsValid()
                ? (jsonSerializer.Deserialize<SubnetworkList>(response.Content?.ReadAsString())).subnetworks
                : new List<Subnetwork>();
        }

        public List<MicroSimulationGroup> GetMicroSimulationGroups()
        {
            // The reply is deserialized directly into a list, and an invalid response gives an
            // empty list.
            var response = SendRequest("optimissim/simulations", "fakeContent", contentType: RestContentType.Application_JSON, restMethod: RestMethod.GET);

            return response.IsValid()
                ? (jsonSerializer.Deserialize<List<MicroSimulationGroup>>(response.Content?.ReadAsString()))
                : new List<MicroSimulationGroup>();
        }

        public MicroSimulationResult GetMicroSimulationResult(string simulationGuid)
        {
            // The guid is appended to the path as given; an invalid response gives null.
            var response = SendRequest("optimissim/simulation/" + simulationGuid, "fakeContent", contentType: RestContentType.Application_JSON, restMethod: RestMethod.GET);

            return response.IsValid()
                ? (jsonSerializer.Deserialize<MicroSimulationResult>(response.Content?.ReadAsString()))
                : null;
        }

        public RequestMicroSimulationCmdResult RequestMicroSimulation(RequestMicroSimulationCmd cmd)
        {
            // The command is serialized to JSON and POSTed, and the result is read only when
            // IsValid passes with 201 given as a valid code.
            var response = SendRequest("optimissim/simulations/", jsonSerializer.Serialize(cmd), contentType: RestContentType.Application_JSON);

            return response.IsValid(new int[] { 201 })
                ? (jsonSerializer.Deserialize<RequestMicroSimulationCmdResult>(response.Content?.ReadAsString()))
                : null;
        }

        public byte[] GetSimulationPackage(string simulationGuid)
        {
            // Returns the body as raw bytes from the package path under the simulation guid; an
            // invalid response gives an empty array, not null.
            var response = SendRequest("optimissim/simulation/" + simulationGuid + "/vissim-data", "fakeContent", contentType: RestContentType.Application_JSON, restMethod: RestMethod.GET);

            return response.IsValid()
                ? response.Content.ReadAsByteArray()
                : new byte[] { };
        }
    }
}
