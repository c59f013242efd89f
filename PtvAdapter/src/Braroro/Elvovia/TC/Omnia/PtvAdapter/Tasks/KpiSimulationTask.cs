/*
 * Turns each KPI simulation request raised by the event carrier into microsimulations, scenarios
 * and one simulation group on the external simulation service reached through ptvClient. The
 * caller gets the base and scenario simulation ids back at once, through the event args. A
 * background task then waits for the group, can write KPI results to the database through
 * kpiAgent, reads short-term forecast samples and sends them through measurementSender, and
 * records each simulation's status as Running, Ready or Error. A lock-guarded busy flag rejects
 * overlapping requests, and a per-request SimulationContext carries ids between the steps.
 * ExecuteAsync must run first, to set up the sender and subscribe; Dispose unsubscribes.
 */
using Rest.HttpClientExtensions;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis.DeMultiplexer;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.EventCarrier;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using System.Threading;
using System.Xml.Serialization;
using DataModels = Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    /// <summary>
    /// Hosted service whose timer callback does nothing; all of its work is driven by the
    /// eventCarrier's DataInbound event.
    /// </summary>
    internal class KpiSimulationTask : HostedServiceBase
    {
        /// <summary>
        /// Gateway to the external simulation service: microsimulation requests, scenario and group
        /// pushes, engine and group status, KPI results and forecast data all go through it.
        /// </summary>
        private readonly IPtvOptimaApiClient ptvClient;

        /// <summary>
        /// Source of simulation requests; the handler writes either Result or ErrorMessage back
        /// onto the event args, which is how the requester learns the outcome.
        /// </summary>
        private readonly IKpiSimulationCarrier eventCarrier;

        /// <summary>
        /// Persistence for strategy-to-microsim links, stored response-plan parameters, simulation
        /// groups, per-simulation statuses and KPI measurements.
        /// </summary>
        private readonly IKpiAgent kpiAgent;

        private readonly IJsonSerializer jsonSerializer;

        private readonly IXmlSerializer xmlSerializer;

        private readonly ISimulationScenarioBuilder simulationScenarioBuilder;

        private readonly IShortTermForecastSampleConverter shortTermForecastSampleConverter;

        /// <summary>
        /// Set up once in ExecuteAsync; afterwards it sends each batch of forecast samples, grouped
        /// by simulation id, to config.Queues.
        /// </summary>
        private readonly IMeasurementSender<ShortTermForecastSample> measurementSender;

        /// <summary>
        /// Given each provider's situations before they are used to build a scenario.
        /// </summary>
        private readonly ISituationLocationMapper situationLocationMapper;

        private readonly IMessageBroker messageBroker;

        /// <summary>
        /// Turns each KpiResult into the tuple (kpiId, measurement, description, simulationId) that
        /// WriteKpi inserts.
        /// </summary>
        private readonly IKpiToMeasurementMapper kpiMapper;

        private readonly IShortTermForecastsConfig shortTermForecastsConfig;

        private readonly IKpiSimulationConfig config;

        /// <summary>
        /// Guards performingSimulation, which the request thread sets and the background
        /// continuation or the outer catch clears.
        /// </summary>
        private readonly object locker = new object();

        /// <summary>
        /// True from the moment a request is accepted until its background task finishes or its
        /// synchronous part throws; while true, new requests get an ErrorMessage and are not
        /// processed.
        /// </summary>
        private bool performingSimulation;

        /// <summary>
        /// Single serializer for the Orca2Model type, shared by SerializeOrca2Model and
        /// DeserializeOrca2Model.
        /// </summary>
        private readonly XmlSerializer xsOrca2Model = new XmlSerializer(typeof(TelroNia.Orca2Model));

        /// <summary>
        /// Only ptvClient, eventCarrier, kpiAgent, typeMapper and config are null-checked; the
        /// other dependencies are stored as given, so a null one shows up only when it is first
        /// used.
        /// </summary>
        public KpiSimulationTask(
            IPtvOptimaApiClient ptvClient,
            IKpiSimulationCarrier eventCarrier,
            IKpiAgent kpiAgent,
            IJsonSerializer jsonSerializer,
            IXmlSerializer xmlSerializer,
            ISimulationScenarioBuilder simulationScenarioBuilder,
            IShortTermForecastSampleConverter shortTermForecastSampleConverter,
            IMeasurementSender<ShortTermForecastSample> measurementSender,
            ISituationLocationMapper situationLocationMapper,
            IMessageBroker messageBroker,
            IKpiToMeasurementMapper typeMapper,
            IShortTermForecastsConfig shortTermForecastsConfig,
            IKpiSimulationConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.eventCarrier = eventCarrier ?? throw new ArgumentNullException(nameof(eventCarrier));
            this.kpiAgent = kpiAgent ?? throw new ArgumentNullException(nameof(kpiAgent));
            this.jsonSerializer = jsonSerializer;
            this.xmlSerializer = xmlSerializer;
            this.simulationScenarioBuilder = simulationScenarioBuilder;
            this.shortTermForecastSampleConverter = shortTermForecastSampleConverter;
            this.measurementSender = measurementSender;
            this.situationLocationMapper = situationLocationMapper;
            this.messageBroker = messageBroker;
            // The typeMapper parameter is stored as kpiMapper.
            kpiMapper = typeMapper ?? throw new ArgumentNullException(nameof(typeMapper));
            this.shortTermForecastsConfig = shortTermForecastsConfig;
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        #region Override methods

        /// <summary>
        /// Returns a completed task at once, so hosting does not wait on it; the actual work
        /// happens later, in OnDataInbound, when events arrive.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            // Every sample is labelled as Simulator data. The afterMap step puts the sample's
            // StepIndex on the destination under the numeric key of ParameterType.StepIndex, and
            // adds a "SimulationId" parameter only when the sample carries one.
            measurementSender.Initialize(
                getSampleType: (sample) => DataModels.DataSourceType.Simulator,
                afterMap: (src, dest) =>
                {
                    // Assigns a fresh list, so any parameters the mapping set earlier on dest are
                    // replaced, not appended to.
                    dest.Parameters = new List<DataModels.Parameter>
                    {
                        new DataModels.Parameter(((int)DataModels.ParameterType.StepIndex).ToString(), src.StepIndex)
                    };

                    if (src.SimulationId != null)
                        dest.Parameters!.Add(new DataModels.Parameter("SimulationId", src.SimulationId.Value.ToString()));
                }, recoveryQueue: null);

            // The timer runs on config.Timer, but its callback, OnTimerElapsed, has no body.
            base.StartTimer(config.Timer);
            // Subscribes only after the sender is initialized, so the first request already finds
            // a configured sender.
            eventCarrier.DataInbound += OnDataInbound;
            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object state)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes before base disposal, so no request handler starts while the service is
            // being torn down.
            eventCarrier.DataInbound -= OnDataInbound;
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Fetches the group's status XML and walks its simulationGroup elements. It returns true
        /// only when the first element reports SIMULATED and no later element reports a different
        /// integer status. An element whose status is not an integer keeps the previous verdict. An
        /// empty list, a missing status attribute or any call failure yields false. For example,
        /// statuses [SIMULATED, SIMULATED] give true, while [SIMULATED, 1] gives false if 1 is not
        /// the SIMULATED value.
        /// </summary>
        private bool IsSimGroupSimulationCompleted(SimulationContext simulationContext)
        {
            bool completed = false;

            try
            {
                var doc = ptvClient.GetSimGroupStatus(simulationContext.SimulationGroupId);
                // The "*" namespace argument matches simulationGroup elements in any namespace.
                var nodes = doc.GetElementsByTagName("simulationGroup", "*").Cast<XmlNode>().ToList();

                foreach (var node in nodes)
                {
                    // A node without a status attribute throws here; the empty catch below turns
                    // that into a false result for this poll.
                    if (int.TryParse(node.Attributes["status"].Value, out int status))
                        completed = status == (int)Status.SIMULATED;

                    // Stops at the first element that is not simulated, so one pending group is
                    // enough to report incomplete.
                    if (!completed)
                        break;
                }
            }
            catch (Exception)
            {
            }

            // Logged on every poll, which can be up to 60 times per request.
            Logger.Info($"simulationGroup {simulationContext.SimulationGroupId} status {completed}");
            return completed;
        }

        /// <summary>
        /// Pretty-prints the XML through XDocument; text that does not parse is returned unchanged.
        /// Used only for the optional dump file.
        /// </summary>
        private string FormatXml(string xml)
        {
            try
            {
                return XDocument.Parse(xml).ToString();
            }
            catch (Exception)
            {
                return xml;
            }
        }

        /// <summary>
        /// Runs on the thread that raised the event. Its synchronous part requests microsims,
        /// pushes scenarios and the simulation group, fills e.Result and stores the group. It then
        /// starts a background task for the long waits, so the requester is answered before any
        /// simulation finishes.
        /// </summary>
        private void OnDataInbound(object sender, KpiSimulationEventArgs e)
        {
            try
            {
                // Check and set happen under one lock, so two simultaneous events cannot both
                // start a simulation.
                lock (locker)
                {
                    if (performingSimulation)
                    {
                        e.ErrorMessage = "Already performing a simulation";
                        Logger.Info("Received new request while already performing a simulation");
                        return;
                    }

                    // Set only after the check passes; from here on, every exit path must clear
                    // it, either in the continuation or in the outer catch.
                    performingSimulation = true;
                }

                // Fresh context per request; it collects microsim, scenario, group and simulation
                // ids as the steps below run.
                var simulationContext = new SimulationContext { SimulationGroupDescription = e.KpiSimulationRequest.SimulationGroupDescription };

                // Create and export new microsim that was received
                foreach (int strategyId in e.KpiSimulationRequest.Simulations
                    .Where(s => s.StrategyId != null)
                    .Select(s => s.StrategyId.Value)
                    .Distinct())
                {
                    // Only strategies that have a configured subnetwork get a microsimulation.
                    // Because of Distinct above, a strategy shared by several simulations is
                    // requested once.
                    if (config.StrategySubnetworks != null
                        && config.StrategySubnetworks.TryGetValue(strategyId, out int subnetwork))
                    {
                        string microsimDescription = $"Strategy {strategyId} subnetwork {subnetwork}";

                        try
                        {
                            // One microsimulation is requested per strategy, with the same
                            // description on the request and on its single entry.
                            var microsimResult = ptvClient.RequestMicroSimulation(new RequestMicroSimulationCmd
                            {
                                subnetId = subnetwork,
                                description = microsimDescription,
                                microSimulations = new List<MicroSimulation>(1)
                                {
                                    new MicroSimulation
                                    {
                                        description = microsimDescription,
                                        simulationPeriod = 900
                                    }
                                }
                            });

                            // Overwritten for each strategy, so after the loop the context holds
                            // the last successful microsim id. Each strategy's own id is stored
                            // through kpiAgent just below.
                            simulationContext.MicroSimulationId = microsimResult.microSimulations.First().microSimulationId;

                            // Links this strategy to its new microsim, so the link persists beyond
                            // this request's context.
                            kpiAgent.UpdateStrategyMicrosim(strategyId, simulationContext.MicroSimulationId);

                            Logger.Info("Requested microsim: " + microsimDescription + " microsimId " + simulationContext.MicroSimulationId);
                        }
                        catch (Exception ex) // We should continue existing requests even with one bad microsim request
                        {
                            // A failed strategy is logged and the loop moves on, so the remaining
                            // strategies and the scenarios still go ahead.
                            Logger.Error("Error requesting microsim " + microsimDescription, ex);
                        }
                    }
                }

                // Write scenarios and load simulationIds
                CreateAndPushScenarioResult payloadCreateScenariosResult = null;
                foreach (var simulation in e.KpiSimulationRequest.Simulations)
                {
                    // A simulation qualifies if it has its own payload or all three ids. Any other
                    // simulation is skipped without a scenario and without a log entry.
                    if (!string.IsNullOrWhiteSpace(simulation.ScenarioPayload) ||
                        (simulation.ActionSetId != null && simulation.StrategyId != null && simulation.ServiceLevelId != null))
                    {
                        // Write scenario
                        int scenarioId = -1;
                        // The GUID suffix makes every description unique, even when requests
                        // repeat one; a null description gives just "#" plus the GUID.
                        string simulationDescription = (simulation.SimulationDescription ?? string.Empty) + "#" + Guid.NewGuid().ToString();
                        string scenarioPayload = simulation.ScenarioPayload;

                        if (string.IsNullOrWhiteSpace(scenarioPayload))
                        {
                            // The .Value calls cannot fail here: the payload is empty, so the
                            // condition above required all three ids to be non-null.
                            string storedParameters = kpiAgent.GetResponsePlanStrategyInfo(
                                    simulation.StrategyId.Value,
                                    simulation.ActionSetId.Value,
                                    simulation.ServiceLevelId.Value)?.JsonParameters;

                            if (string.IsNullOrWhiteSpace(storedParameters))
                            {
                                // No stored parameters for this strategy, action set and service
                                // level means no scenario for this simulation.
                                continue;
                            }

                            var parameters = jsonSerializer.Deserialize<Dictionary<string, string>>(storedParameters);
                            // A payload stored under this key in the parameters is used as is;
                            // only when it is absent are situations fetched from the providers.
                            scenarioPayload = parameters.GetValueOrDefault("PtvOptimaPayload");

                            if (string.IsNullOrWhiteSpace(scenarioPayload))
                            {
                                // Get Situation
                                var situations = new ConcurrentBag<TelroNia.Situation>();

                                // Each provider endpoint is queried in parallel with the same
                                // stored parameters, posted as JSON, asking for an XML reply;
                                // results from all providers go into one thread-safe bag.
                                Parallel.ForEach(
                                    config.SituationProvidersEndpoints,
                                    (endpoint) =>
                                    {
                                        // One HttpClient is cached per endpoint string, created on
                                        // first use with a 90-second timeout.
                                        HttpClient httpClient = HttpClientProvider.Instance.GetOrAdd(
                                            endpoint,
                                            (tag) => new HttpClientProviderOptions(
                                                tag,
                                                new Uri(tag),
                                                TimeSpan.FromSeconds(90),
                                                null));

                                        var situationRequest = new HttpRequestMessage
                                        {
                                            Method = HttpMethod.Post,
                                            RequestUri = new Uri(endpoint),
                                            Content = new StringContent(jsonSerializer.Serialize(parameters), Encoding.UTF8, "application/json")
                                        };

                                        situationRequest.Headers.Accept.Add(
                                            new MediaTypeWithQualityHeaderValue("text/xml"));

                                        // Blocks this worker thread until the reply is read. A
                                        // transport failure here is outside the try below, so it
                                        // escapes Parallel.ForEach as an AggregateException and
                                        // reaches the outer catch.
                                        string content = httpClient.SendAsync(situationRequest).Result.Content.ReadAsStringAsync().Result;

                                        try
                                        {
                                            // A reply that does not deserialize is ignored, so a
                                            // faulty provider just adds no situations.
                                            var providerSituations = xmlSerializer.Deserialize<TelroNia.D2LogicalModel>(content).GetSituations();
                                            situations.AddRange(providerSituations);
                                            situationLocationMapper.SetSituationLocationToExternalArcs(providerSituations);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    });

                                // If no provider returned any situation, scenarioPayload stays
                                // empty and the check further down skips this simulation.
                                if (situations.Any())
                                {
                                    // Every situation record's id is blanked before the records
                                    // are handed to the scenario builder.
                                    foreach (var record in situations.SelectMany(s => s.situationRecord))
                                        record.id = string.Empty;

                                    // Builds the scenario from all collected situations with an
                                    // empty integer set and the unique description, then
                                    // round-trips it through XmlDocument to get the payload
                                    // string.
                                    var model = simulationScenarioBuilder.BuildScenario(new HashSet<int>(), situations, simulationDescription);
                                    var xmlDoc = new XmlDocument();
                                    xmlDoc.LoadXml(SerializeOrca2Model(model, Encoding.UTF8));

                                    scenarioPayload = xmlDoc.OuterXml;
                                }
                            }
                        }

                        // Only simulations that ended with a non-blank payload get a scenario and
                        // an entry in the context.
                        if (!string.IsNullOrWhiteSpace(scenarioPayload))
                        {
                            // Each payload becomes its own scenario; after the loop the variable
                            // holds the result of the last push.
                            payloadCreateScenariosResult = CreateAndPushScenario(scenarioPayload);
                            scenarioId = payloadCreateScenariosResult.ScenarioId;
                            // Replaced on each push, so GetSimulationResults later counts expected
                            // results using the KPI ids of the last pushed scenario only.
                            simulationContext.ExternalKpiIds = payloadCreateScenariosResult.KpiIds;

                            simulationContext.ScenarioSimulationsByScenarioId.Add(
                                scenarioId,
                                new ScenarioSimulationContext
                                {
                                    ActionSetId = simulation.ActionSetId,
                                    ScenarioId = scenarioId,
                                    ScenarioPayload = scenarioPayload,
                                    ServiceLevelId = simulation.ServiceLevelId,
                                    SimulationDescription = simulationDescription,
                                    StrategyId = simulation.StrategyId
                                });
                        }
                    }
                }

                // Create simulationGroup
                var simResult = PushSimulationGroup(simulationContext.AllScenarioIds);

                // simgroup.simulation.scenario = all scenarios in simgroup
                // Retrieve and set simulationId for all simulations
                simulationContext.SimulationGroupId = (simResult.Items.First(i =>
                    i is TelroNia.SimulationPayload) as
                    TelroNia.SimulationPayload).simulationGroup[0].idno;
                // The base simulation is the one flagged @base in the first group of the first
                // SimulationPayload item; First throws if none exists, which ends up in the outer
                // catch.
                simulationContext.BaseSimulationId = ((simResult.Items.First(i =>
                    i is TelroNia.SimulationPayload) as
                    TelroNia.SimulationPayload).simulationGroup[0].simulation.First(s => s.@base)).idno;

                // Each scenario's simulation is the non-base one whose scenario list contains that
                // scenario id; for example, scenario 17 gets the id of the simulation that
                // references idno 17.
                foreach (var scenarioDetail in simulationContext.ScenarioSimulationsByScenarioId.Values)
                    scenarioDetail.SimulationId = ((simResult.Items.First(i =>
                        i is TelroNia.SimulationPayload) as
                        TelroNia.SimulationPayload).simulationGroup[0].simulation.First(s => !s.@base && s.scenario != null && s.scenario.Any(a => a.idno == scenarioDetail.ScenarioId))).idno;

                Logger.Info($"Created Simulation Group idno: {simulationContext.SimulationGroupId}");

                // Report scenario -> simulation id from PTV
                e.Result = GetOutput(simulationContext);

                // The group is stored with a local-time stamp in its description and Clock.Now as
                // its start time.
                kpiAgent.InsertSimulationGroup(new DataModels.Kpi.SimulationGroup
                {
                    GroupId = simulationContext.SimulationGroupId,
                    Description = $"{simulationContext.SimulationGroupDescription} ({Clock.Now.ToLocalTime():yyyyMMdd HH:mm})",
                    StartTime = Clock.Now
                });

                // Do not wait for simulation groups to complete to respond to the requesting service
                UpdateSimStatuses(simulationContext, DataModels.SimulationStatus.Running);

                // Force simulate
                ptvClient.ForceTreEngineSim();

                // The request thread returns while this task keeps running. The ContinueWith below
                // clears the busy flag whatever the outcome; an exception thrown inside this lambda
                // is logged there and the simulations are marked Error.
                Task.Run(() =>
                {
                    // Assigned only once the group is completed; the branches that read it run
                    // only after that point.
                    DateTime now;
                    // The nowcast is taken 300 seconds before now, in both sample-reading modes.
                    int nowcastOffsetSeconds = 300;
                    // When enabled, this blocks the background task first, for up to about 40×15 s
                    // waiting for the engine and then 60×2 s waiting for the KPI results.
                    if (config.WriteKpis)
                    {
                        // Get simulation results and write them to database
                        WriteKpi(GetSimulationResults(simulationContext), simulationContext);
                    }

                    // Wait for simulation
                    int maxAttemptsSg = 60;
                    // Counts group-status polls; the sample readers below start their own attempt
                    // counters from this value.
                    int attemptsSg = 0;
                    // With WaitSimulationStatusCompleted set, the group is polled every 15 s until
                    // it completes or 60 polls pass (15 minutes), and each result is stored in the
                    // context by the assignment in the condition. With the setting off, the status
                    // is never polled: the loop sleeps all 60 rounds, and the context flag keeps
                    // whatever value it already had.
                    while (attemptsSg < maxAttemptsSg &&
                        (!config.WaitSimulationStatusCompleted ||
                        !(simulationContext.IsSimGroupSimulationCompleted = IsSimGroupSimulationCompleted(simulationContext))))
                    {
                        attemptsSg++;
                        Thread.Sleep(TimeSpan.FromSeconds(15));
                    }

                    // Read measurements for all simulations in simulationGroup
                    bool simulated = false;
                    // If the group never completed, no samples are read and the simulations stay
                    // Running, since only a successful send marks them Ready.
                    if (simulationContext.IsSimGroupSimulationCompleted)
                    {
                        now = Clock.Now;
                        simulationContext.SimulationGroupReadyDate = now;
                        // Rewritten as Running now that SimulationGroupReadyDate is set, so the
                        // stored rows gain the ready date.
                        UpdateSimStatuses(simulationContext, DataModels.SimulationStatus.Running);

                        if (config.AskSimulationGroupData)
                        {
                            var samples = new List<ShortTermForecastSample>();
                            int maxAttempts = 60;
                            // Starts from the group-wait count, so those polls use up read
                            // attempts. For example, if the group completed after 20 polls, only
                            // 40 read attempts remain.
                            int attempts = attemptsSg;
                            // Both times are rounded to config.RequestPeriod; the nowcast is
                            // rounded from now minus 300 s.
                            var currentPeriodStart = now.RoundToPeriod(config.RequestPeriod);
                            var simulationNowcast = now.AddSeconds(-nowcastOffsetSeconds).RoundToPeriod(config.RequestPeriod);
                            Logger.Info($"Now {now.ToStringLocal()} currentPeriodStart {currentPeriodStart.ToStringLocal()} simulationNowcast {simulationNowcast.ToStringLocal()}");

                            while (!samples.Any() && attempts < maxAttempts)
                            {
                                try
                                {
                                    var sw = new Stopwatch();
                                    sw.Start();

                                    // A null reply is turned into an exception, so it counts as a
                                    // failed attempt and is retried after 15 s.
                                    XmlDocument xml = ptvClient.GetSimGroupData(simulationContext.SimulationGroupId)
                                        ?? throw new Exception($"Cannot read measurements for simulationGroup {simulationContext.SimulationGroupId}");
                                    double elapsedReadXmlMs = sw.Elapsed.TotalMilliseconds;

                                    sw.Restart();
                                    samples = shortTermForecastSampleConverter.GetDataAndConvert(
                                        xml,
                                        currentPeriodStart,
                                        simulationNowcast,
                                        config.RequestPeriod,
                                        simulationContext,
                                        true).ToList();

                                    if (samples.Any())
                                    {
                                        Logger.Info($"Readed {samples.Count} for simulationGroup {simulationContext.SimulationGroupId} elapsed to read {elapsedReadXmlMs}ms, to convert {sw.Elapsed.TotalMilliseconds}ms");
                                        // Writing the dump runs on its own task, so the file write
                                        // does not delay sending; each run overwrites
                                        // SimulationGroup.xml in the working directory.
                                        Task.Run(() =>
                                        {
                                            if (config.DumpLastSimulationGroupResult)
                                                File.WriteAllText("SimulationGroup.xml", FormatXml(xml.OuterXml));
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Warn($"Failed attempt to retreive samples for simulationGroup {simulationContext.SimulationGroupId} attempt {attempts}", ex);
                                }

                                attempts++;
                                // Sleeps only while nothing has been read, so a successful read
                                // leaves the loop at once.
                                if (!samples.Any())
                                    Thread.Sleep(TimeSpan.FromSeconds(15));
                            }

                            if (!samples.Any())
                            {
                                Logger.Error($"Cannot read samples for simulationGroup {simulationContext.SimulationGroupId}");
                            }
                            else
                            {
                                var sw = new Stopwatch();
                                sw.Start();

                                // One Send per SimulationId, so each simulation's samples reach
                                // the queues as a separate batch.
                                foreach (var group in samples.GroupBy(s => s.SimulationId))
                                {
                                    measurementSender.Send(config.Queues, group.ToList(), true);
                                    Logger.Info($"{samples.Count} samples for simulationGroup {simulationContext.SimulationGroupId}, simulationId {group.Key} writed, elapsed {sw.Elapsed.TotalSeconds}s");
                                }

                                // Marks success only after samples were actually sent; this is
                                // what allows the Ready status below.
                                simulated = true;
                            }
                        }
                        else
                        {
                            // Reads each scenario simulation plus the base simulation in parallel,
                            // once per step index.
                            Parallel.ForEach(
                                simulationContext.ScenarioSimulationsByScenarioId.Values.Select(v => v.SimulationId).Concat(new[] { simulationContext.BaseSimulationId }),
                                (simId) =>
                                {
                                    // Shared by all step indexes of this simulation: once it
                                    // reaches 60, later steps make no request and go straight to
                                    // the error log.
                                    int maxAttempts = 60;
                                    int attempts = attemptsSg;
                                    // config.RequestTask is the number of future periods read per
                                    // simulation, with step indexes running from 0 to
                                    // RequestTask−1.
                                    foreach (var stepIndex in Enumerable.Range(0, config.RequestTask))
                                    {
                                        // referenceTime and the query window both step forward by
                                        // RequestPeriod per step index. The window is anchored to
                                        // the nowcast (now minus 300 s), not to now.
                                        var referenceTime = DateTimeExtensions.RoundToPeriod(now, config.RequestPeriod).AddSeconds(config.RequestPeriod * stepIndex);
                                        var localUtcTime = DateTimeExtensions.RoundToPeriod(now.AddSeconds(-nowcastOffsetSeconds), config.RequestPeriod).AddSeconds(config.RequestPeriod * stepIndex);
                                        // The window starts 60 s after the period start and ends
                                        // 120 s before the next period, i.e. 60 s before the
                                        // period end. With RequestPeriod 300 and step index 0, the
                                        // window runs from L+60 to L+240, a 3-minute slice of each
                                        // period.
                                        var startPeriod = localUtcTime.AddSeconds(60);
                                        var endPeriod = DateTimeExtensions.SubtractSeconds(startPeriod.AddSeconds(config.RequestPeriod), 120);
                                        var samples = new List<ShortTermForecastSample>();

                                        while (!samples.Any() && attempts < maxAttempts)
                                        {
                                            try
                                            {
                                                // A null reply becomes an exception, so it is logged
                                                // as a failed attempt and retried.
                                                XmlDocument xml = ptvClient.GetShortTermForecasts(startPeriod, endPeriod, simId)
                                                    ?? throw new Exception($"Cannot read scenario measurements for simulation {simId}");
                                                samples = shortTermForecastSampleConverter.GetDataAndConvert(
                                                    xml,
                                                    stepIndex,
                                                    referenceTime,
                                                    simId).ToList();
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.Warn($"Failed attempt to retreive samples for scenario simulation {simId} stepIndex {stepIndex} {startPeriod.ToStringLocal()} - {endPeriod.ToStringLocal()} attempt {attempts}", ex);
                                            }

                                            attempts++;

                                            if (!samples.Any()) Thread.Sleep(TimeSpan.FromSeconds(15));
                                        }

                                        // A step that read nothing is only logged; the other steps
                                        // and simulations continue.
                                        if (!samples.Any())
                                        {
                                            Logger.Error($"Cannot read samples for scenario simulation {simId} stepIndex {stepIndex} {startPeriod.ToStringLocal()} - {endPeriod.ToStringLocal()}");
                                        }
                                        else
                                        {
                                            foreach (var group in samples.GroupBy(s => s.SimulationId))
                                            {
                                                var sw = new Stopwatch();
                                                sw.Start();

                                                measurementSender.Send(config.Queues, group.ToList(), true);
                                                Logger.Info($"{samples.Count} samples for simulationGroup {simulationContext.SimulationGroupId}, simulationId {group.Key} writed, elapsed {sw.Elapsed.TotalSeconds}s");
                                            }

                                            simulated = true;
                                        }
                                    }
                                });
                        }
                    }

                    // Ready is written only if at least one batch was sent, in either mode;
                    // otherwise the statuses stay Running unless the task faults.
                    if (simulated)
                        UpdateSimStatuses(simulationContext, DataModels.SimulationStatus.Ready);
                })
                .ContinueWith((prev) =>
                {
                    lock (locker) performingSimulation = false;
                    if (prev.IsFaulted)
                    {
                        Logger.Error(prev.Exception);
                        UpdateSimStatuses(simulationContext, DataModels.SimulationStatus.Error);
                    }
                });
            }
            catch (Exception ex) // We deliberately catch all exceptions for not interfering with the rest of the service
            {
                // Reached only for failures in the synchronous part. The flag is cleared, and the
                // requester gets the full exception text in ErrorMessage; if the failure comes
                // after GetOutput, e.Result is also already set.
                lock (locker) performingSimulation = false;
                e.ErrorMessage = ex.ToString();
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Writes the given status for the base simulation and then for every scenario simulation,
        /// all with the group id and the current ready date, which stays at the context's default
        /// until the group completes.
        /// </summary>
        private void UpdateSimStatuses(SimulationContext simulationContext, DataModels.SimulationStatus status)
        {
            Logger.Debug($"Update base simulation status: {simulationContext.BaseSimulationId}");
            kpiAgent.InsertOrUpdateSimulation(new DataModels.Kpi.Simulation
            {
                IsBase = true,
                ExternalId = simulationContext.BaseSimulationId,
                GroupId = simulationContext.SimulationGroupId,
                Status = status,
                SimulationReadyDate = simulationContext.SimulationGroupReadyDate,
                Description = "Base"
            });

            // Scenario rows also carry their strategy, action set and service level, so the stored
            // rows can be matched back to the request.
            foreach (var scenarioDetail in simulationContext.ScenarioSimulationsByScenarioId.Values)
            {
                var simulation = new DataModels.Kpi.Simulation
                {
                    ExternalId = scenarioDetail.SimulationId,
                    GroupId = simulationContext.SimulationGroupId,
                    Status = status,
                    SimulationReadyDate = simulationContext.SimulationGroupReadyDate,
                    Description = scenarioDetail.SimulationDescription,
                    IsBase = false,
                    ActionSetId = scenarioDetail.ActionSetId,
                    StrategyId = scenarioDetail.StrategyId,
                    ServiceLevelId = scenarioDetail.ServiceLevelId
                };
                Logger.Debug($"Update simulation status: {simulation}");
                kpiAgent.InsertOrUpdateSimulation(simulation);
            }
        }

        /// <summary>
        /// Replaces every {{NOW}} placeholder with the current local time before parsing. It
        /// collects the payload's KPI ids, pushes the document and reads the new scenario id from
        /// the reply. A null reply throws, as does a kpiId whose text is not an integer.
        /// </summary>
        private CreateAndPushScenarioResult CreateAndPushScenario(string scenarioPayloadXml)
        {
            var document = new XmlDocument();
            document.LoadXml(scenarioPayloadXml.Replace("{{NOW}}", Clock.Now.ToLocalTime().ToString("yyyy-MM-ddTHH:mm:ss")));            

            // GetElementsByTagName matches the qualified name, so both prefixed and unprefixed
            // kpiId elements are searched; Distinct turns [5, 5, 8] into [5, 8].
            var kpiIds = document.GetElementsByTagName("orca2:kpiId").Cast<XmlNode>()
                .Concat(document.GetElementsByTagName("kpiId").Cast<XmlNode>())                    
                .Select(n => int.Parse(n.InnerText))
                .Distinct().ToList();

            var result = ptvClient.PushScenario(document)
                ?? throw new Exception("Cannot create Scenario in Optima");
            // The scenario id is the first scenario of the first ScenarioManagement item in the
            // reply.
            int scenarioId = (DeserializeOrca2Model(result.OuterXml).Items
                .First(i => i is TelroNia.ScenarioManagement) as
                TelroNia.ScenarioManagement).scenario[0].idno;
            Logger.Info($"Created Scenario id no {scenarioId}");
            return new CreateAndPushScenarioResult 
            { 
                ScenarioId = scenarioId,
                KpiIds = kpiIds
            };
        }

        /// <summary>
        /// Builds the answer returned to the requester: one base entry with no strategy data, then
        /// one entry per scenario simulation carrying its strategy, action set and service level.
        /// </summary>
        private List<KpiSimulationResponse> GetOutput(SimulationContext simulationContext)
        {
            // Create response, add first the base simulation
            var output = new List<KpiSimulationResponse>
            {
                new KpiSimulationResponse
                {
                    SimulationId = simulationContext.BaseSimulationId,
                    SimulationGroupId = simulationContext.SimulationGroupId,
                    IsBase = true
                }
            };

            // Scenario entries leave out the base simulation, which is already first.
            output.AddRange(simulationContext.ScenarioSimulationsByScenarioId
                .Where(scenarioIdToSimulationKvp => scenarioIdToSimulationKvp.Value.SimulationId != simulationContext.BaseSimulationId)
                .Select(scenarioIdToSimulationKvp => new KpiSimulationResponse
                {
                    StrategyId = scenarioIdToSimulationKvp.Value.StrategyId,
                    ActionSetId = scenarioIdToSimulationKvp.Value.ActionSetId,
                    ServiceLevelId = scenarioIdToSimulationKvp.Value?.ServiceLevelId,
                    SimulationId = scenarioIdToSimulationKvp.Value.SimulationId, 
                    SimulationGroupId = simulationContext.SimulationGroupId
                }));

            return output;
        }
        
        /// <summary>
        /// Waits in two phases. First it polls the engine every 15 s, up to 40 times, until the
        /// message is "Ready" for this group's id. Then it polls KPI results every 2 s, up to 60
        /// times, until the count of results whose KPI id is in ExternalKpiIds equals (scenarios +
        /// 1) × KPI ids. For example, 2 scenarios and KPI ids {5, 8} need 3 × 2 = 6 results. A
        /// timeout in either phase returns null.
        /// </summary>
        private KpiResult[] GetSimulationResults(SimulationContext simulationContext)
        {
            // Lets wait for the simulation group to be simulated
            double totalSecondsToNextSimulation = GetTimeNextSimulation().TotalSeconds;
            Logger.Info($"Total seconds to next simulation: {totalSecondsToNextSimulation}");
            bool simulated = false;

            int attempts = 0;
            int maxAttempts = 40;
            while (!simulated && attempts < maxAttempts)
            {
                var trcEngineStatus = ptvClient.GetTrcEngineStatus();
                // Both lookups ignore namespaces and take the first matching element; a missing
                // element yields null.
                string message = trcEngineStatus.GetElementsByTagName("Message", "*")?.Item(0)?.InnerText;
                string simgIdNode = trcEngineStatus.GetElementsByTagName("simg", "*")?.Item(0)?.Attributes["idno"]?.Value;

                // int.Parse throws when the status has no simg idno, and that exception ends the
                // background task, whose simulations are then marked Error.
                if (message == "Ready" && int.Parse(simgIdNode) == simulationContext.SimulationGroupId)
                {
                    simulated = true;
                }
                attempts++;
                if (!simulated)
                    Thread.Sleep(1000 * 15);
            }

            if (!simulated)
            {
                Logger.Error($"SimulationGroupId {simulationContext.SimulationGroupId} never simulated");
                return null;
            }

            Logger.Info($"SimulationGroupId {simulationContext.SimulationGroupId} simulated");

            // Wait for all KPI result to be available. The count of results should be the number of simulations in the simulation group.
            attempts = 0;
            maxAttempts = 60;
            // The +1 accounts for the base simulation, which reports the same KPIs as each
            // scenario simulation.
            int expectedResults = (simulationContext.AllScenarioIds.Count + 1) * simulationContext.ExternalKpiIds.Count;
            var kpiResults = ptvClient.GetKpiResults(simulationContext.SimulationGroupId);
            // Results for KPI ids outside ExternalKpiIds are ignored when counting; a null result
            // list counts as 0.
            int simulatedKpis = kpiResults?.Select(k => k.KpiId).Count(kpi => simulationContext.ExternalKpiIds.Contains(kpi)) ?? 0;
            while ((kpiResults == null || !kpiResults.Any() || simulatedKpis != expectedResults) && attempts < maxAttempts)
            {
                kpiResults = ptvClient.GetKpiResults(simulationContext.SimulationGroupId);
                simulatedKpis = kpiResults?.Select(k => k.KpiId).Count(kpi => simulationContext.ExternalKpiIds.Contains(kpi)) ?? 0;
                attempts++;

                // Logs only on every tenth attempt, to keep a long wait from flooding the log.
                if (attempts % 10 == 0)
                    Logger.Warn($"GetKpiResults attempt {attempts} {kpiResults?.Length} scenario kpis {string.Join(",", simulationContext.ExternalKpiIds)} simulatedKpis {simulatedKpis} waiting for {expectedResults} kpis");

                Thread.Sleep(1000 * 2);
            }

            // Checks the same condition as the loop, so null is returned when the attempts ran out
            // before the count matched.
            if (kpiResults == null || !kpiResults.Any() || simulatedKpis != expectedResults)
            {
                Logger.Error($"SimulationGroupId {simulationContext.SimulationGroupId} simulated but results never exposed");
                return null;
            }

            Logger.Info($"GetKpiResults finished {kpiResults.Length} kpis, scenario kpis {string.Join(",", simulationContext.ExternalKpiIds)} simulatedKpis {simulatedKpis}");
            return kpiResults;
        }

        /// <summary>
        /// Reads the engine status's TimeToNextSim text as a TimeSpan; for example, "00:05:00"
        /// gives 300 seconds.
        /// </summary>
        private TimeSpan GetTimeNextSimulation()
        {
            var doc = ptvClient.GetTrcEngineStatus();
            return TimeSpan.Parse(doc.GetElementsByTagName("TimeToNextSim", "*")?.Item(0)?.InnerText);
        }

        /// <summary>
        /// Builds one simulation group with a base simulation and one simulation per scenario id,
        /// each referencing its scenario as active. It serializes the group to XML and pushes it.
        /// Returns null when the service gives no reply; the caller then fails on the Items access
        /// and ends up in its outer catch.
        /// </summary>
        private TelroNia.Orca2Model PushSimulationGroup(IEnumerable<int> scenarioIds)
        {
            // With idnoSpecified false, XmlSerializer leaves idno out of the XML for the base
            // simulation.
            var simulations = new List<TelroNia.Simulation>
            {
                new TelroNia.Simulation
                {
                    description = "Base simulation",
                    @base = true,
                    idnoSpecified = false
                }
            };
            
            // One non-base simulation per scenario id, in the order the ids are enumerated.
            simulations.AddRange(
                scenarioIds.Select(id =>
                new TelroNia.Simulation
                {
                    description = $"Simulation with created scenarioId {id}",
                    @base = false,
                    scenario = new[]
                    {
                        new TelroNia.Scenario
                        {
                            idno = id,
                            idnoSpecified = true,
                            active = 1
                        }
                    }
                }));

            // The model holds two items, an Exchange1 header and a SimulationPayload with a single
            // group; OnDataInbound reads ids back from the SimulationPayload item of the reply.
            var model = new TelroNia.Orca2Model
            {
                Items = new object[]
                {
                    new TelroNia.Exchange1
                    {
                        provider = "elvovia"
                    },
                    new TelroNia.SimulationPayload
                    {
                        publicationTime = Clock.Now,
                        simulationGroup = new TelroNia.SimulationGroup[]
                        {
                            new TelroNia.SimulationGroup
                            {
                                description = "New simulation group",
                                status = 0,
                                idnoSpecified = false,
                                simulation = simulations.ToArray()
                            }
                        }
                    }
                }
            };

            // Serialized through SerializeOrca2Model so the document carries the registered
            // namespace prefixes.
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(SerializeOrca2Model(model, Encoding.UTF8));
            var response = ptvClient.PushSimulationGroup(xmlDoc);

            if (response == null)
                return null;

            return DeserializeOrca2Model(response.OuterXml);
        }

        /// <summary>
        /// With no results, every simulation of the group is updated to Error and nothing is
        /// inserted. Otherwise every simulation is set to Ready, and then one measurement per
        /// mapped KPI result is inserted.
        /// </summary>
        private void WriteKpi(KpiResult[] kpiResults, SimulationContext simulationContext)
        {
            // GetSimulationResults returns null on either timeout, so both timeouts end up here.
            if (kpiResults == null || !kpiResults.Any())
            {
                Logger.Warn($"No KPI results to write - Updating simulations to Error");
                kpiAgent.UpdateSimulation(new DataModels.Kpi.Simulation
                {
                    ExternalId = simulationContext.BaseSimulationId,
                    GroupId = simulationContext.SimulationGroupId,
                    Status = DataModels.SimulationStatus.Error
                });

                foreach (var scenarioDetail in simulationContext.ScenarioSimulationsByScenarioId.Values)
                {
                    kpiAgent.UpdateSimulation(new DataModels.Kpi.Simulation
                    {
                        ExternalId = scenarioDetail.SimulationId,
                        GroupId = simulationContext.SimulationGroupId,
                        Status = DataModels.SimulationStatus.Error
                    });
                }

                return;
            }

            // Every measurement gets the first result's StartTime, converted to UTC when inserted.
            var measurementTime = kpiResults.First().StartTime;

            // Write into database
            Logger.Info($"Writing KPI results to database simulation group {simulationContext.SimulationGroupId}");
            // Ready is written here before any measurement is inserted, so a failed insert does
            // not change the status.
            var baseSimulation = new DataModels.Kpi.Simulation
            {
                ExternalId = simulationContext.BaseSimulationId,
                GroupId = simulationContext.SimulationGroupId,
                Status = DataModels.SimulationStatus.Ready
            };
            Logger.Debug($"Update base simulation status: {baseSimulation}");
            kpiAgent.UpdateSimulation(baseSimulation);

            foreach (var scenarioDetail in simulationContext.ScenarioSimulationsByScenarioId.Values)
            {
                var simulation = new DataModels.Kpi.Simulation
                {
                    ExternalId = scenarioDetail.SimulationId,
                    GroupId = simulationContext.SimulationGroupId,
                    Status = DataModels.SimulationStatus.Ready
                };
                Logger.Debug($"Update simulation status: {simulation}");
                kpiAgent.UpdateSimulation(simulation);
            }


            // Results are mapped up front; each yields the KPI id, value, description and the
            // simulation it belongs to.
            foreach (var (kpiId, measurement, kpiDescription, simulationId) in kpiResults.Select(kpi => kpiMapper.Map(kpi)).ToArray())
            {
                var measurementToInsert = new DataModels.Kpi.KpiMeasurement
                {
                    SimulationId = simulationId,
                    ExternalId = kpiId,
                    SimulationGroupId = simulationContext.SimulationGroupId,
                    MeasurementName = kpiDescription,
                    MeasureTime = measurementTime.ToUniversalTime(),
                    Value = measurement
                };

                // A failed insert is logged and the loop continues; it is not retried.
                if (kpiAgent.InsertMeasurement(measurementToInsert))
                {
                    Logger.Debug($"Insert Kpi measurement: {measurementToInsert}");
                }
                else
                {
                    Logger.Error($"Insert Kpi measurement fails: {measurementToInsert}");
                }
            }

            Logger.Info($"Finish writing KPI results simulation group {simulationContext.SimulationGroupId}");
        }

        /// <summary>
        /// Serializes the model to a memory stream and decodes the bytes with the given encoding.
        /// Callers pass UTF-8 and load the text into an XmlDocument.
        /// </summary>
        private string SerializeOrca2Model(TelroNia.Orca2Model model, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                // Registers the orca2 and D2LogicalModel prefixes, so the output uses them instead
                // of generated ones.
                var ns = new XmlSerializerNamespaces();
                ns.Add("orca2", "http://sistemaits.com/orca2/1");           
                ns.Add("D2LogicalModel", "http://datex2.eu/schema/2/2_0");
                xsOrca2Model.Serialize(stream, model, ns);
                return encoding.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Throws when the XML does not match the Orca2Model type; the exception propagates to
        /// whichever caller is running.
        /// </summary>
        private TelroNia.Orca2Model DeserializeOrca2Model(string xml)
        {
            using (var stream = new StringReader(xml))
            {
                return (TelroNia.Orca2Model)xsOrca2Model.Deserialize(stream);
            }
        }
    }
}
