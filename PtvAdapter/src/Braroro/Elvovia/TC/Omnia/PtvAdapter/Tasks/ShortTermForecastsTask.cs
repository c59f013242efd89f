/*
 * Polls the PTV short-term simulation status on a timer. When a new ready base simulation appears,
 * it fetches forecast XML for a series of time steps in parallel, converts it into samples,
 * publishes them to three queues, and records the simulation's progress through the KPI agent. A
 * second, optional timer stores the base simulation's KPI results as measurements, once per new
 * simulation id. Both paths get their status from GetShortTermSimulationStatus, which compares the
 * reported time against lastSimulationTime; only the forecast path writes that field. The
 * measurement sender is initialized before either timer starts, because its classifier and
 * AfterMap use IsAssigned and SimulationId to decide each sample's source type and parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Kpi;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
using ITimer = Braroro.Elvovia.TC.Libs.Abstractions.Util.ITimer;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class ShortTermForecastsTask : HostedServiceBase
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IKpiAgent optimaKpiAgent;
        private readonly IMeasurementSender<ShortTermForecastSample> measurementSender;
        private readonly IShortTermForecastSampleConverter shortTermForecastSampleConverter;
        private readonly IArcMapper arcMapper;
        private readonly IKpiToMeasurementMapper kpiMapper;
        private readonly IShortTermForecastsConfig config;
        /// <summary>
        /// Stays null unless TimerWriteKpi is configured; Dispose releases it.
        /// </summary>
        private ITimer timerGetBaseKpi;

        /// <summary>
        /// Id of the last simulation whose KPI pass ran to the end in WriteKpi. Its initial 0 means
        /// no pass has completed yet.
        /// </summary>
        private int lastExecutedSimulationId;
        /// <summary>
        /// SimulationDate of the last forecast run. MinValue makes the first parsed date count as
        /// updated.
        /// </summary>
        private DateTime lastSimulationTime = DateTime.MinValue;

        /// <summary>
        /// Id used by the forecast path. While it is 0, the id-changed-but-date-stale error is not
        /// logged.
        /// </summary>
        private int lastExecutedSimulationIdShortTermForecast;

        /// <summary>
        /// Parsing simt text with the invariant culture keeps it independent of the machine's
        /// locale.
        /// </summary>
        protected readonly System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.InvariantCulture;

        public ShortTermForecastsTask(IPtvOptimaApiClient ptvClient
            , IShortTermForecastsConfig config
            , IKpiAgent optimaKpiAgent
            , IMeasurementSender<ShortTermForecastSample> measurementSender
            , IShortTermForecastSampleConverter shortTermForecastSampleConverter
            , IArcMapper arcMapper
            , IKpiToMeasurementMapper kpiMapper)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.optimaKpiAgent = optimaKpiAgent ?? throw new ArgumentNullException(nameof(optimaKpiAgent));
            this.measurementSender = measurementSender ?? throw new ArgumentNullException(nameof(measurementSender));
            this.shortTermForecastSampleConverter = shortTermForecastSampleConverter;
            this.arcMapper = arcMapper ?? throw new ArgumentNullException(nameof(arcMapper));
            this.kpiMapper = kpiMapper ?? throw new ArgumentNullException(nameof(kpiMapper));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            // Classifier example: a step-0 copy has IsAssigned set, so it is Optimum. Copies from
            // later steps carry a null SimulationId, so they are RealTimeForecast. Dumped
            // originals have IsAssigned false and an id set, so they are Base.
            measurementSender.Initialize(
                sample =>
                    ((ShortTermForecastSample)sample).IsAssigned
                        ? DataSourceType.PtvShortTermOptimum
                        : ((ShortTermForecastSample)sample).SimulationId == null
                            ? DataSourceType.PtvShortTermRealTimeForecast
                            : DataSourceType.PtvShortTermBase,
                AfterMap, config.QueueRecovery);

            // The KPI timer is optional. Without TimerWriteKpi, only forecasts are published.
            if (config.TimerWriteKpi != null)
            {
                timerGetBaseKpi = TimerFactory.CreateInstance(WriteKpi, null, config.TimerWriteKpi);
                timerGetBaseKpi.Start();
            }

            StartTimer(config.Timer);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs one forecast cycle. It returns early unless a base simulation with a newer
        /// SimulationDate is ready, then sends samples asynchronously and records progress on the
        /// base simulation.
        /// </summary>
        protected override void OnTimerElapsed(object state)
        {
            // Moves the request window 5 minutes back before rounding to a period.
            var nowcastOffsetSeconds = 300;

            var now = Clock.Now;

            var simulationStatus = GetShortTermSimulationStatus();

            Logger.Info(
                $"Simulation status IsReady: {simulationStatus.IsReady} SimulationId {simulationStatus.SimulationId?.ToString() ?? "NONE"} SimulationDate {simulationStatus.SimulationDate?.ToString() ?? "NONE"}");

            // The status only gets an id when it is ready and lists a base simulation, so a PTV
            // answer that is not ready stops here rather than at the next check.
            if (simulationStatus.SimulationId == null)
            {
                Logger.Error("No simulationId value");
                return;
            }

            if (!simulationStatus.IsReady)
            {
                Logger.Error($"Simulation not ready SimulationId {simulationStatus.SimulationId}");
                return;
            }

            // Equal or older dates mean this simulation was already handled, so the method
            // returns. The error is logged only when the id advanced while the date did not.
            if (!simulationStatus.IsSimulationTimeUpdated)
            {
                if (simulationStatus.SimulationId > lastExecutedSimulationIdShortTermForecast && lastExecutedSimulationIdShortTermForecast != 0)
                {
                    Logger.Error(
                        $"Last SimulationId changed, but SimulationDate it's not updated, discarding simulation. Last simulation detected {simulationStatus.SimulationId} with simulationDate {simulationStatus.SimulationDate} last executed simulation {lastExecutedSimulationIdShortTermForecast} with date {lastSimulationTime}");
                    return;
                }

                return;
            }

            // Recorded as Started before any send. The continuation below overwrites the same
            // ExternalId with Completed or Error. IsReady is always true here, so the ready date
            // is now.
            var simul = new Simulation
            {
                ExternalId = simulationStatus.SimulationId.Value,
                Status = SimulationStatus.Started,
                Description = $"Base ({simulationStatus.SimulationDate:yyyyMMdd HH:mm})",
                IsBase = true,
                SimulationReadyDate = simulationStatus.IsReady ? now : default(DateTime?)
            };

            optimaKpiAgent.InsertOrUpdateSimulation(simul);

            var sw = new Stopwatch();
            sw.Start();
            // Concurrent bags, because step bodies add to them from several threads.
            var sendTasks = new ConcurrentBag<Task>();
            var samplesToDump = new ConcurrentBag<ShortTermForecastSample>();
            // One body per step, from 0 to RequestTaskShortTermForecasts - 1. Parallel.ForEach
            // returns only when every body has ended, so samplesToDump is complete before the
            // simulated send below is queued.
            Parallel.ForEach(Enumerable.Range(0, config.RequestTaskShortTermForecasts), stepIndex =>
                {
                    // Period boundary of this step relative to the current time. It is passed to
                    // the converter and is independent of the request window.
                    var currentPeriodStart =
                        now.RoundToPeriod(config.RequestPeriod)
                            .AddSeconds(config.RequestPeriod * stepIndex);

                    // Window start is the rounded (now - 300 s) boundary, moved forward by
                    // stepIndex periods, plus 60 s.
                    var startTime = now.AddSeconds(-nowcastOffsetSeconds)
                            .RoundToPeriod(config.RequestPeriod)
                            .AddSeconds(config.RequestPeriod * stepIndex)
                            .AddSeconds(60)
                        ;

                    // Ends 60 s before the next boundary. With a 900 s period, start is
                    // boundary+60 and end is boundary+840, a 780 s window.
                    var endTime = startTime.AddSeconds(config.RequestPeriod).SubtractSeconds(120);

                    var xmlDoc = GetXml(startTime, endTime, stepIndex);
                    // GetXml gives null for an empty document, and then this step adds nothing.
                    if (xmlDoc == null)
                    {
                        return;
                    }

                    // Every sample is tied to this step, its period start and the base simulation
                    // id.
                    var samples = shortTermForecastSampleConverter.GetDataAndConvert(xmlDoc, stepIndex, currentPeriodStart, simulationStatus.SimulationId.Value);

                    if (!samples.Any())
                    {
                        return;
                    }

                    //копию мутируем, чтобы не влиять на samplesToDump.
                    var samplesCopy = samples.Where(s => s.Type != SampleType.Time).Select(s => new ShortTermForecastSample
                    {
                        StepIndex = s.StepIndex,
                        Type = s.Type,
                        Unit = s.Unit,
                        CreationTime = s.CreationTime,
                        AssociatedAsset = s.AssociatedAsset,
                        Value = s.Value,
                        Accuracy = s.Accuracy,
                        SampleTime = s.SampleTime,
                        Period = s.Period,
                        Forecast = s.Forecast,
                        DaltavanArcId = s.DaltavanArcId,
                        SimulationId = s.SimulationId
                    }).ToList();

                    // The non-Time copies are sent on their own task. Step 0 goes to QueueAssigned
                    // as assigned, and later steps go to QueueRealTime with no id. Time samples
                    // reach only the simulated queue.
                    sendTasks.Add(Task.Run(() =>
                    {
                        var areAllAssigned = stepIndex == 0;
                        samplesCopy.ForEachItem(sample =>
                        {
                            sample.IsAssigned = areAllAssigned;
                            sample.SimulationId = null;
                        });
                        measurementSender.Send(stepIndex == 0 ? new[] { config.QueueAssigned } : new[] { config.QueueRealTime }, samplesCopy, false);
                        Logger.Info(
                            $"{samples.Count} samples sent start={startTime.ToStringLocal()}, end={endTime.ToStringLocal()}, stepIndex={stepIndex}, simulationId={simulationStatus.SimulationId.Value}, currentPeriodStart={currentPeriodStart.ToStringLocal()}, elapsed={sw.Elapsed.TotalSeconds}s");
                    }));

                    // The originals become Base samples. This happens after the copies were built,
                    // so the send task works on separate objects.
                    samples.ForEachItem(sample =>
                    {
                        sample.IsAssigned = false;
                        sample.SimulationId = simulationStatus.SimulationId.Value;
                    });

                    samplesToDump.AddRange(samples);
                }
            );

            // One send of every step's samples to QueueSimulated, running alongside the per-step
            // sends.
            sendTasks.Add(
                Task.Run(() =>
                {
                    var clock = new Stopwatch();
                    clock.Start();
                    measurementSender.Send(new[] { config.QueueSimulated }, samplesToDump, true);
                    Logger.Info(
                        $"{samplesToDump.Count} samples for base simulationId {simulationStatus.SimulationId.Value} writed, elapsed {clock.Elapsed.TotalSeconds}s");
                })
            );

            // The simulation is marked completed once every send task ends, or as an error when a
            // send faulted; this continuation is not awaited, so the timer callback returns first.
            Task.WhenAll(sendTasks).ContinueWith(t =>
                {
                    if (t.IsFaulted)
                        Logger.Error($"Sending the samples of base simulationId {simulationStatus.SimulationId.Value} failed", t.Exception);

                    // Same ExternalId and description as the Started record, so this marks how
                    // that simulation ended.
                    var baseSimulation = new Simulation
                    {
                        ExternalId = simulationStatus.SimulationId.Value,
                        Status = t.IsFaulted ? SimulationStatus.Error : SimulationStatus.Completed,
                        Description = $"Base ({simulationStatus.SimulationDate:yyyyMMdd HH:mm})",
                        IsBase = true,
                        SimulationReadyDate = now
                    };

                    optimaKpiAgent.InsertOrUpdateSimulation(baseSimulation);
                }
            );

            // State is updated at once, before the sends finish. The next tick sees the same
            // SimulationDate as not updated and skips it, whatever the sends' outcome.
            lastExecutedSimulationIdShortTermForecast = simulationStatus.SimulationId.GetValueOrDefault();
            lastSimulationTime = simulationStatus.SimulationDate.Value;
        }

        /// <summary>
        /// Callback the sender runs after mapping a sample. Optimum and RealTimeForecast samples
        /// get only the step index; samples with a SimulationId also get that id.
        /// </summary>
        private void AfterMap(ShortTermForecastSample src, Sample dest)
        {
            var shortTermStepParam = new Parameter(ParameterNames.StepIndex.ToString(), src.StepIndex);
            if (dest.Origin.Type == DataSourceType.PtvShortTermOptimum || dest.Origin.Type == DataSourceType.PtvShortTermRealTimeForecast)
            {
                dest.Parameters = new List<Parameter> { shortTermStepParam };
            }
            else if (src.SimulationId != null)
            {
                dest.Parameters = new List<Parameter> { shortTermStepParam, new Parameter(ParameterNames.SimulationId, src.SimulationId.Value.ToString())};
            }
        }

        /// <summary>
        /// Disposes the optional KPI timer before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            timerGetBaseKpi?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a status from PTV's XML reply. Tags are matched in any namespace, and only the
        /// first Action and simt elements are read.
        /// </summary>
        private ShortTermSimulationStatus GetShortTermSimulationStatus()
        {
            var ptvStatus = new ShortTermSimulationStatus();
            var response = ptvClient.GetShortTermSimulationStatus();
            // Ready means the first Action reads "Waiting" and a simt element exists. A null
            // response counts as not ready.
            ptvStatus.IsReady = response?.GetElementsByTagName("Action", "*")?.Item(0)?.InnerText == "Waiting"
                                && response?.GetElementsByTagName("simt", "*")?.Item(0) != null;

            // An early return leaves SimulationId and SimulationDate null, which callers treat as
            // nothing to do.
            if (!ptvStatus.IsReady)
                return ptvStatus;

            // ParseExact throws a FormatException if the simt text does not match this pattern.
            ptvStatus.SimulationDate = DateTime.ParseExact(
                response.GetElementsByTagName("simt", "*").Item(0).InnerText
                , "yyyy-MM-dd HH:mm:ss (zzzz)"
                , Culture
            );

            // Compared with the field written by OnTimerElapsed. Only a strictly later date counts
            // as updated.
            if (ptvStatus.SimulationDate > lastSimulationTime)
                ptvStatus.IsSimulationTimeUpdated = true;

            // If several simulation elements have base="true", the last one in document order
            // gives the id.
            var simulations = response.GetElementsByTagName("simulation", "*");

            for (var i = 0; i < simulations.Count; i++)
            {
                if (simulations[i].Attributes["base"].Value == "true")
                {
                    ptvStatus.SimulationId = int.Parse(simulations[i].Attributes["idno"].Value);
                }
            }
            return ptvStatus;
        }

        /// <summary>
        /// Timer callback that stores the KPI results of a new base simulation once. It returns
        /// without updating lastExecutedSimulationId whenever the results are not yet usable, so
        /// the next tick tries again.
        /// </summary>
        private void WriteKpi(object sender)
        {
            //проверяем статус простоя
            var currentStatus = GetShortTermSimulationStatus();
            if (currentStatus.SimulationId == null)
            {
                return;
            }

            var currentSimulationId = currentStatus.SimulationId.Value;

            Logger.Info($"Current SimulationId: {currentSimulationId}, Last SimulationId: {lastExecutedSimulationId}");

            // This simulation's KPIs were already stored.
            if (lastExecutedSimulationId == currentSimulationId)
            {
                return;
            }

            // Record of the base simulation as seen by the KPI path.
            var baseSimulation = new Simulation
            {
                ExternalId = currentSimulationId,
                Status = currentStatus.IsReady ? SimulationStatus.Completed : SimulationStatus.Started,
                Description = $"Base ({currentStatus.SimulationDate:yyyyMMdd HH:mm})",
                IsBase = true
            };
            Logger.Debug($"Insert base simulation status: {baseSimulation}");
            optimaKpiAgent.InsertOrUpdateSimulation(baseSimulation);
            if (!currentStatus.IsReady)
            {
                return;
            }

            // ожидалось, что после получения статуса простоя результаты всех KPI будут готовы.
            //  Но на практике этого не происходит, поэтому появилась возможность паузы перед получением результатов KPI
            if (config.MillisecondsToWaitToAskKPI > 0)
            {
                // Blocks the timer thread for the configured delay.
                Thread.Sleep(config.MillisecondsToWaitToAskKPI);
                Logger.Info($"Waited {config.MillisecondsToWaitToAskKPI} milliseconds before getting KPI values");
            }

            Logger.Info("Inserting base KPI measurements");

            //запрос всех KPI
            var kpiResults = ptvClient.GetKpiResults(2, true);

            // Results that mix several simulation ids mean PTV has not finished replacing them.
            var simulationIds = kpiResults?.Select(x => x.SimulationId);
            if (simulationIds != null && simulationIds.Distinct().Count() > 1)
            {
                Logger.Error("Simulation not ready, more than one simulationId is present in the results");

                return;
            }

            // These locals hide the lastSimulationTime field, which this method never changes.
            int? lastSimulationId = simulationIds?.FirstOrDefault();
            DateTime? lastSimulationTime = kpiResults?.FirstOrDefault()?.StartTime;

            // Nothing usable came back. The same simulation is tried again on the next tick.
            if (kpiResults == null || lastSimulationId == null || lastSimulationTime == null)
            {
                Logger.Warn("Cannot find any base simulation to add");
                return;
            }

            // The results still belong to an older simulation, so the next tick retries.
            if (lastSimulationId != currentSimulationId)
            {
                Logger.Error(
                    $"Simulation {currentSimulationId} is ready but results are not updated yet, they are of simulation {lastSimulationId}");
                return;
            }

            var insertedCount = 0;

            //маппинг результатов KPI
            foreach (var (externalId, value, measurementName, _) in
                kpiResults.Select(kpi => kpiMapper.Map(kpi)).ToArray())
            {
                // Every measurement gets the first result's StartTime in UTC, not a time of its
                // own.
                var kpiMeasurement = new KpiMeasurement()
                {
                    SimulationId = lastSimulationId.Value,
                    ExternalId = externalId,
                    MeasurementName = measurementName,
                    MeasureTime = lastSimulationTime.Value.ToUniversalTime(),
                    Value = value,
                };

                //сохранить KPI в БД
                if (optimaKpiAgent.InsertMeasurement(kpiMeasurement))
                {
                    Logger.Debug($"Insert Kpi measurement: {kpiMeasurement}");
                    insertedCount++;
                }
                else
                {
                    Logger.Warn($"Insert Kpi measurement fails: {kpiMeasurement}");
                }
            }

            // Set even when some inserts failed, so those measurements are not retried.
            lastExecutedSimulationId = currentSimulationId;
            Logger.Info($"{insertedCount}/{kpiResults.Length} base KPI measurements inserted");
        }

        /// <summary>
        /// Fetches one step's forecast XML. An empty document is returned as null. When
        /// LogResponseFile is set, the reply is saved with the step appended, so "resp.xml" at step
        /// 2 becomes "resp_2.xml" and is overwritten on each cycle.
        /// </summary>
        private XmlDocument GetXml(DateTime startTime, DateTime endTime, int stepIndex)
        {
            var xmlDoc = ptvClient.GetShortTermForecasts(startTime, endTime);

            if (xmlDoc.FirstChild == null)
            {
                return null;
            }

            if (!String.IsNullOrEmpty(config.LogResponseFile))
            {
                var ext = Path.GetExtension(config.LogResponseFile);
                xmlDoc.Save(Path.ChangeExtension(config.LogResponseFile, null) + $"_{stepIndex}{ext}");
            }

            return xmlDoc;
        }
    }

    /// <summary>
    /// Status snapshot from GetShortTermSimulationStatus. SimulationId and SimulationDate stay null
    /// unless IsReady is true.
    /// </summary>
    public class ShortTermSimulationStatus
    {
        public bool IsReady { get; set; }
        public bool IsSimulationTimeUpdated { get; set; }
        public int? SimulationId { get; set; }
        public DateTime? SimulationDate { get; set; }
    }
}
