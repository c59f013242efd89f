/*
 * Filters a batch of measurements down to the plausible ones and records implausible detector
 * states through a plausibility agent. CheckPlausabilityAsync loads detectors into a cache field,
 * matches each measurement to a detector by UID, fetches the open plausibility records for those
 * detectors, and runs ProcessPlausability on each measurement in parallel. ProcessPlausability
 * reads per-detector thresholds (asset parameters or configured defaults) and runs the flow or
 * count, occupancy, speed, coherence and zero-streak checks in that order. A failed check opens or
 * updates a record through HandlePlausabilityReason; a pass closes the detector's open record.
 * SetPlausabilityGapAndConsecutiveZerosAsync is a separate call that runs one agent operation
 * under a time limit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.Plausability;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Plausability;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
    public class PlausabilityManager : IPlausabilityManager
    {
        private readonly IPlausabilityAgent plausabilityAgent;
        private readonly IDetectorsCache detectorsCache;
        private readonly ITaskPlausabilityConfig taskPlausabilityConfig;
        /// <summary>
        /// Detector arrays keyed by int. The field is replaced only while it is empty, so the first
        /// nonempty load is reused by every later call.
        /// </summary>
        private ConcurrentDictionary<int, Asset[]> cachedDetectors = new ConcurrentDictionary<int, Asset[]>();

        public PlausabilityManager(
            IPlausabilityAgent plausabilityAgent,
            IDetectorsCache detectorsCache,
            ITaskPlausabilityConfig taskPlausabilityConfig)
        {
            this.plausabilityAgent = plausabilityAgent ?? throw new ArgumentNullException(nameof(plausabilityAgent));
            this.detectorsCache = detectorsCache ?? throw new ArgumentNullException(nameof(detectorsCache));
            this.taskPlausabilityConfig = taskPlausabilityConfig ?? throw new ArgumentNullException(nameof(taskPlausabilityConfig));
        }

        /// <summary>
        /// CheckPlausabilityAsync checks the plausibility of the measurements in the measurement collection.
        /// </summary>
        /// <param name="measurementCollection">The collection of measurements.</param>
        public async Task CheckPlausabilityAsync(MeasurementCollection measurementCollection)
        {
            // A null collection, null Items or an empty Items list leaves the collection
            // untouched.
            if (measurementCollection?.Items == null || !measurementCollection.Items.Any())
            {
                Logger.Warn("MeasurementCollection is null or empty.");
                return;
            }

            try
            {
                // Wait for detectors to load
                if (cachedDetectors == null || cachedDetectors.IsEmpty)
                {
                    // WaitForDetectorsToLoadAsync turns a null load into an empty dictionary, so
                    // the check below catches a failed load.
                    cachedDetectors = await WaitForDetectorsToLoadAsync(TimeSpan.FromSeconds(60));
                }

                if (cachedDetectors == null || cachedDetectors.IsEmpty)
                {
                    Logger.Error("DetectorsCache failed to load. Skipping plausibility.");
                    return;
                }

                // Step 1: Preload UIDs from measurements (needed for filtering)
                var uids = new HashSet<string>(
                    measurementCollection.Items.Select(m => m.AssociatedAsset).Where(u => !string.IsNullOrEmpty(u))
                );

                // Step 2: Filter and load detectors from cache using UID
                var detectorsByUid = new ConcurrentDictionary<string, Asset>();

                // Flattens every cached array and keeps only detectors this batch refers to.
                // Grouping by UID first means each key is added once. If two arrays both hold UID
                // "A", only the first one reached is used.
                Parallel.ForEach(
                    cachedDetectors.SelectMany(kv => kv.Value)
                        .Where(a => a != null && uids.Contains(a.Uid))
                        .GroupBy(a => a.Uid)
                        .Select(g => g.First()), // take first in case of duplicate UIDs
                    asset => detectorsByUid.TryAdd(asset.Uid, asset)
                );

                // Returning here leaves Items unchanged instead of emptying it, even though no
                // measurement could have matched.
                if (!detectorsByUid.Any())
                {
                    Logger.Warn("No matching detectors found. Skipping plausibility.");
                    return;
                }

                // Step 3: Open plausability records by detector ID
                var openRecordsBag = new ConcurrentDictionary<int, PlausabilityData>();

                // Detector Ids are passed as one comma-separated string; for example, Ids 12 and
                // 40 give "12,40".
                var records = plausabilityAgent.GetOpenPlausability(string.Join(",", detectorsByUid.Values.Select(a => a.Id)));

                if (records != null)
                {
                    // Keeps one open record per detector. If the agent returns several for the
                    // same DetectorID, the first one wins.
                    foreach (var rec in records.GroupBy(r => r.DetectorID).Select(g => g.First()))
                    {
                        openRecordsBag.TryAdd(rec.DetectorID, rec);
                    }
                }

                // Step 4: Process measurements
                var validMeasurements = new ConcurrentBag<Measurement>();

                // Measurements are checked independently on the thread pool. Shared state is
                // detectorsByUid (only read here), openRecordsBag (written under a lock in
                // HandlePlausabilityReason) and validMeasurements.
                Parallel.ForEach(
                    measurementCollection.Items,
                    measurement =>
                    {
                        // A null AssociatedAsset becomes "", which is never a key, so that
                        // measurement is discarded. So is any measurement whose UID matched no
                        // detector.
                        if (detectorsByUid.TryGetValue(measurement.AssociatedAsset ?? "", out var detector) &&
                            ProcessPlausability(detector, measurement, openRecordsBag))
                        {
                            validMeasurements.Add(measurement);
                            return;
                        }

                        Logger.Warn($"[Asset: {measurement.AssociatedAsset}] Measurement discarded due to plausibility.");
                    }
                );

                // Replace collection items with valid measurements
                measurementCollection.Items = validMeasurements.ToList();

                Logger.Info($"Plausibility checks completed; {measurementCollection.Items.Count} valid measurement(s).");
            }
            catch (Exception ex)
            {
                // An exception thrown before Items is replaced leaves the original items in place.
                Logger.Error(ex, "Error during plausibility checks; data unchanged.");
            }
        }


        /// <summary>
        /// Sets the plausibility gap and consecutive zeros in the plausibility table.
        /// </summary>
        public async Task SetPlausabilityGapAndConsecutiveZerosAsync()
        {
            try
            {
                Logger.Info("Starting SetPlausabilityGapAndConsecutiveZeros...");

                // The agent call is synchronous. It runs on the thread pool so that it can be
                // raced against the timer below.
                var executionTask = Task.Run(() =>
                {
                    return plausabilityAgent.SetPlausabilityGapAndConsecutiveZeros("");
                });

                var timeoutTask = Task.Delay(TimeSpan.FromSeconds(10));

                // WhenAny returns whichever task finishes first and does not cancel the other one.
                var completedTask = await Task.WhenAny(executionTask, timeoutTask);

                if (completedTask == executionTask)
                {
                    // Awaiting the finished task rethrows any exception it raised, so the catch
                    // below logs it.
                    await executionTask;
                    Logger.Info("✅ PlausabilityGapAndConsecutiveZeros set in DB successfully.");
                }
                else
                {
                    // The execution task is not cancelled. It keeps running, and its outcome is
                    // not observed here.
                    Logger.Warn("SetPlausabilityGapAndConsecutiveZeros execution timed out.");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error setting plausibility gap and consecutive zeros.");
            }
        }

        /// <summary>
        /// Processes plausibility for a given detector and its associated measurement.
        /// Checks thresholds for flow, occupancy, speed, and zero-speed streaks, and
        /// updates the plausibility record in the database.
        /// </summary>
        /// <param name="detector">The detector being validated.</param>
        /// <param name="measurement">The measurement containing sample data.</param>
        /// <param name="openPlausData">Open plausibility records by detector ID.</param>
        /// <returns>True if plausible; false if the measurement fails validation.</returns>
        private bool ProcessPlausability(
            Asset detector,
            Measurement measurement,
            ConcurrentDictionary<int, PlausabilityData> openPlausData)
        {
            // This prefix is shared by every log line for this measurement.
            var assetLabel = $"[Asset: {measurement.AssociatedAsset}] ";

            try
            {
                // 1) Have we any samples?
                if (measurement.Samples is null || !measurement.Samples.Any())
                {
                    Logger.Warn($"{assetLabel}No samples; discarding.");
                    return false;
                }

                // 2) Get threshold values for this detector
                if (!TryGetThresholds(detector,
                                      out var pFlowCap,
                                      out var pOccThr,
                                      out var pSpdThr,
                                      out var pMaxZeros))
                {
                    // TryGetThresholds fills all four out values in any case, so the checks below
                    // always have numbers to compare against.
                    Logger.Warn($"{assetLabel}Missing thresholds; keeping by default.");
                }

                // 3) Flow check
                var flow = measurement.Samples.FirstOrDefault(s => s.Type.Type == SampleType.Flow);
                if (flow is null)
                {
                    Logger.Warn($"{assetLabel}No Flow sample; discarding.");
                    return false;
                }

                // The flow value is in vehicles per hour. It is reused by the raw-flow check and
                // by the coherence check in step 6.
                var flowValue = Convert.ToDouble(flow.Value);

                // For calculated flow, plausibility is judged on the underlying count scaled to
                // its period. Otherwise the flow value is compared directly with the hourly cap.
                if (flow.Origin?.Type == DataSourceType.Calculated)
                {
                    var cfgPeriod = taskPlausabilityConfig.ExpectedAggregationIntervalSeconds;
                    var cfgMaxPeriod = taskPlausabilityConfig.MaxMeasurementPeriodSeconds;

                    // The count sample must share the flow's SampleTime and have a positive
                    // period, or the measurement is discarded.
                    var countSample = measurement.Samples
                        .FirstOrDefault(s => s.Type.Type == SampleType.Counter &&
                                             s.SampleTime == flow.SampleTime &&
                                             s.Period > 0);

                    if (countSample is null)
                    {
                        Logger.Warn($"{assetLabel}No Count sample; discarding.");
                        return false;
                    }

                    if (countSample.Period != cfgPeriod)
                    {
                        Logger.Warn($"{assetLabel}Invalid Period: {countSample.Period}s (expected {cfgPeriod}s). Overriding.");
                        // This mutates the sample itself, so a measurement that is kept carries
                        // the corrected period.
                        countSample.Period = cfgPeriod;
                    }

                    // The period is clamped to the configured maximum. For example, a period of
                    // 900 s with a maximum of 300 s uses 300 s.
                    var effectivePeriod = Math.Min(countSample.Period, cfgMaxPeriod);
                    var count = Convert.ToDouble(countSample.Value);

                    // Worked example: a cap of 1800 veh/h over 60 s allows 1800 * 60 / 3600 = 30
                    // vehicles. A count of 35 fails with reason 3.
                    var maxVehiclesInPeriod = pFlowCap * (effectivePeriod / 3600.0);

                    Logger.Debug($"{assetLabel}Count sample Period: {countSample.Period}, Value: {countSample.Value}");

                    if (count > maxVehiclesInPeriod)
                    {
                        Logger.Warn($"{assetLabel}Count {count:0.##} > max {maxVehiclesInPeriod:0.##} in {effectivePeriod}s");
                        HandlePlausabilityReason(
                            reasonId: 3,
                            detectorId: detector.Id,
                            consecutiveZeroThreshold: pMaxZeros,
                            openPlausData: openPlausData);
                        return false;
                    }

                    Logger.Debug($"{assetLabel}Count OK: {count:0.##} vehicles in {effectivePeriod}s");
                }
                else
                {
                    // If flow is raw, use flow value directly
                    if (flowValue > pFlowCap)
                    {
                        // Example: with a cap of 1800, a raw flow of 2000 veh/h fails with reason
                        // 3.
                        Logger.Warn($"{assetLabel}Raw flow {flowValue:0.##} veh/h > cap {pFlowCap}");
                        HandlePlausabilityReason(
                            reasonId: 3,
                            detectorId: detector.Id,
                            consecutiveZeroThreshold: pMaxZeros,
                            openPlausData: openPlausData);
                        return false;
                    }

                    Logger.Debug($"{assetLabel}Raw flow OK: {flowValue:0.##} veh/h");
                }

                // 4) Occupancy check
                var occSample = measurement.Samples.FirstOrDefault(s => s.Type.Type == SampleType.Occupancy);
                // A missing occupancy sample becomes -1.0, so it fails the check only if the
                // threshold is below -1.
                var occValue = occSample?.Value != null
                    ? Convert.ToDouble(occSample.Value)
                    : -1.0;

                // Each failing check records its reason and returns immediately, so only the first
                // failure per measurement is recorded. The reasons are 3 flow, 4 occupancy, 5
                // speed, 6 incoherence and 2 zero streak.
                if (occValue > pOccThr)
                {
                    Logger.Warn($"{assetLabel}Occupancy {occValue:0.##}% > {pOccThr}%");
                    HandlePlausabilityReason(
                        reasonId: 4,
                        detectorId: detector.Id,
                        consecutiveZeroThreshold: pMaxZeros,
                        openPlausData: openPlausData);
                    return false;
                }

                // 5) Speed check
                var spdSample = measurement.Samples.FirstOrDefault(s => s.Type.Type == SampleType.Speed);
                // Missing speed also becomes -1.0. That value is neither zero nor positive, so
                // step 6 never flags a measurement that lacks a speed sample.
                var spdValue = spdSample?.Value != null
                    ? Convert.ToDouble(spdSample.Value)
                    : -1.0;

                if (spdValue > pSpdThr)
                {
                    Logger.Warn($"{assetLabel}Speed {spdValue:0.##} km/h > {pSpdThr}");
                    HandlePlausabilityReason(
                        reasonId: 5,
                        detectorId: detector.Id,
                        consecutiveZeroThreshold: pMaxZeros,
                        openPlausData: openPlausData);
                    return false;
                }

                // 6) Flow, Speed incoherence
                if ((flowValue > 0 && spdValue == 0) || (flowValue == 0 && spdValue > 0))
                {
                    // This catches vehicles counted at zero speed, or speed reported with zero
                    // flow. For example, F=12, S=0 fails, while F=0, S=0 passes.
                    Logger.Warn($"{assetLabel}Inconsistent F={flowValue:0.##}, S={spdValue:0.##}");
                    HandlePlausabilityReason(
                        reasonId: 6,
                        detectorId: detector.Id,
                        consecutiveZeroThreshold: pMaxZeros,
                        openPlausData: openPlausData);
                    return false;
                }

                // 7) Zero-speed streak
                if (CheckConsecutiveZeros(detector.Id, pMaxZeros))
                {
                    // When CheckConsecutiveZeros returns true, it has already closed the stored
                    // reason-2 record. HandlePlausabilityReason then works from the in-memory
                    // openPlausData entry.
                    Logger.Warn($"{assetLabel}Consecutive zeros threshold reached");
                    HandlePlausabilityReason(
                        reasonId: 2,
                        detectorId: detector.Id,
                        consecutiveZeroThreshold: pMaxZeros,
                        openPlausData: openPlausData);
                    return false;
                }

                // 8) Close open record if any
                if (openPlausData.TryGetValue(detector.Id, out var rec))
                {
                    // A pass closes whatever record openPlausData holds for this detector,
                    // whatever its reason. The entry itself stays in the dictionary.
                    plausabilityAgent.ClosePlausability(rec);
                    Logger.Info($"{assetLabel}Recovered; closed {rec.ReasonID}");
                }

                Logger.Debug($"{assetLabel}Passed plausibility.");
                return true;
            }
            catch (Exception ex)
            {
                // On an exception, the method returns false, so the measurement is discarded.
                Logger.Error(ex, $"{assetLabel}Error in plausibility; keeping by default.");
                return false;
            }
        }

        /// <summary>
        /// Handles an implausible condition by updating or inserting the relevant
        /// record in the Plausibility table. Also logs the state change.
        /// </summary>
        /// <param name="reasonId">The reason code for the implausibility.</param>
        /// <param name="detectorId">The detector's unique identifier.</param>
        /// <param name="consecutiveZeroThreshold">
        /// Maximum number of consecutive zero-speed intervals allowed.
        /// </param>
        /// <param name="openPlausData">In-memory dictionary of open records, if any.</param>
        private void HandlePlausabilityReason(
            int reasonId,
            int detectorId,
            int consecutiveZeroThreshold,
            ConcurrentDictionary<int, PlausabilityData> openPlausData)
        {
            // One timestamp serves as both the start time and the last update time of a new
            // record.
            var now = Clock.Now.ToLocalTime();
            // Only reason 2 counts zeros. A new record starts CountLastZeros at 1 for reason 2 and
            // at 0 for any other reason.
            var isZeroReason = reasonId == 2;

            // Parallel workers share the dictionary and its records, so one worker at a time looks
            // up, stores or updates a record; a new record is stored for the next measurement.
            lock (openPlausData)
            {
                if (!openPlausData.TryGetValue(detectorId, out var existingRec))
                {
                    // No record yet, insert a new one
                    existingRec = new PlausabilityData
                    {
                        DetectorID = detectorId,
                        ReasonID = reasonId,
                        StartTime = now,
                        LastUpdateTime = now,
                        CountLastZeros = isZeroReason ? 1 : 0
                    };
                    // The record is stored before the agent call, so later callers inside the lock
                    // see it.
                    openPlausData[detectorId] = existingRec;
                    plausabilityAgent.SetPlausability(existingRec);
                    Logger.Info($"[Detector {detectorId}] New plausibility record: {reasonId}");
                    return;
                }

                // A detector holds one open record at a time. A different reason closes the old
                // record and starts a new one with a fresh start time and count.
                if (existingRec.ReasonID != reasonId)
                {
                    // Close the old reason
                    plausabilityAgent.ClosePlausability(existingRec);

                    // Create a new record
                    existingRec = new PlausabilityData
                    {
                        DetectorID = detectorId,
                        ReasonID = reasonId,
                        StartTime = now,
                        LastUpdateTime = now,
                        CountLastZeros = isZeroReason ? 1 : 0
                    };
                    openPlausData[detectorId] = existingRec;
                    plausabilityAgent.SetPlausability(existingRec);
                    Logger.Info($"[Detector {detectorId}] Reason changed to {reasonId}");
                    return;
                }

                // Same reason - update time, count zeros for code=2
                existingRec.LastUpdateTime = now;
                // The same reason keeps the original StartTime. For reason 2 the count grows, for
                // example from 3 to 4, and CheckConsecutiveZeros compares it with the threshold.
                if (isZeroReason)
                {
                    existingRec.CountLastZeros++;
                }
                plausabilityAgent.SetPlausability(existingRec);
                Logger.Info($"[Detector {detectorId}] Updated plausibility record: {reasonId}");
            }
        }


        /// <summary>
        /// Queries the agent for this detector, passing its Id as a string, and takes the first
        /// open reason-2 record. It closes that record and returns true once CountLastZeros reaches
        /// the threshold; for example, a threshold of 5 trips at a count of 5. No record, or a null
        /// result, gives false.
        /// </summary>
        private bool CheckConsecutiveZeros(int detectorId, int threshold)
        {
            var rec = plausabilityAgent.GetOpenPlausability(detectorId.ToString())?
                  .FirstOrDefault(p => p.DetectorID == detectorId && p.ReasonID == 2);

            if (rec != null && rec.CountLastZeros >= threshold)
            {
                plausabilityAgent.ClosePlausability(rec);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each out value is the detector's integer parameter for its key, falling back to the
        /// configured default. The method returns true in every case.
        /// </summary>
        private bool TryGetThresholds(Asset detector, out int flowCap, out int occThr, out int spdThr, out int consZeros)
        {
            ThresholdsDefault defaults = taskPlausabilityConfig.ThresholdsDefault;

            flowCap = TryParse(detector, "PLS_FlowCapacity", defaults.PLS_FlowCapacity);
            occThr = TryParse(detector, "PLS_OccupancyThreshold", defaults.PLS_OccupancyThreshold);
            spdThr = TryParse(detector, "PLS_SpeedThreshold", defaults.PLS_SpeedThreshold);
            consZeros = TryParse(detector, "PLS_ConsecutiveZerosNumber", defaults.PLS_ConsecutiveZerosNumber);
            return true;
        }

        /// <summary>
        /// Finds the first parameter whose key matches exactly. A null detector, null Parameters, a
        /// missing key, a null value or non-integer text such as "12.5" all return def.
        /// </summary>
        private int TryParse(Asset detector, string key, int def)
        {
            var s = detector?.Parameters
                            ?.FirstOrDefault(p => p.Key == key)?
                          .Value?.ToString();

            return int.TryParse(s, out var v) ? v : def;
        }

        /// <summary>
        /// Returns the existing cache when it is filled. Otherwise it loads from detectorsCache and
        /// substitutes an empty dictionary for a null result, so the caller needs only one
        /// emptiness check.
        /// </summary>
        private async Task<ConcurrentDictionary<int, Asset[]>> WaitForDetectorsToLoadAsync(TimeSpan timeout)
        {
            if (cachedDetectors != null && !cachedDetectors.IsEmpty)
                return cachedDetectors;

            var loaded = await detectorsCache.LoadTrafficDetectorsAsync();

            return loaded ?? new ConcurrentDictionary<int, Asset[]>();
        }
    }
}
