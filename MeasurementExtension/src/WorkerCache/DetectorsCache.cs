/*
 * Serves detection-unit and traffic-detector lookups from two in-memory collections filled from
 * the status map when first needed. Units sit in a dictionary keyed by Id string and are loaded
 * under lockObj; detectors are grouped by their detectionunitid parameter into a concurrent
 * dictionary that is replaced whole under trafficDetectorsLock. The private properties
 * DetectionUnits and TrafficDetectors load on demand, so any lookup may end up querying the status
 * map. Failed or empty loads give empty collections and are tried again on a later access rather
 * than kept as final.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.StatusMap;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache
{
    /// <summary>
    /// Caches detection units keyed by Id as a string, and traffic detectors grouped by the Id of
    /// their detection unit, both loaded lazily from the status map on first access.
    /// </summary>
    public class DetectorsCache : IDetectorsCache
    {
        protected readonly IStatusMap statusMap;
        /// <summary>
        /// Null until a non-empty load; set to an empty dictionary after a failed load, which the
        /// DetectionUnits property treats as not loaded.
        /// </summary>
        private Dictionary<string, Asset> detectionUnits;
        private ConcurrentDictionary<int, Asset[]> trafficDetectors;

        private Dictionary<string, Asset> DetectionUnits
        {
            // Null or empty triggers LoadDetectionUnits, which takes lockObj; callers already
            // inside lockObj re-enter it, since a C# lock is reentrant on the same thread.
            get => detectionUnits?.Count > 0 ? detectionUnits : LoadDetectionUnits();
        }

        private ConcurrentDictionary<int, Asset[]> TrafficDetectors
        {
            // Blocks the caller until the asynchronous load finishes. Task.Run moves the load off
            // the caller's synchronization context before waiting. The load caches only a
            // successful result, so an empty or failed one is tried again on the next read.
            get => trafficDetectors ?? Task.Run(() => LoadTrafficDetectorsAsync()).Result;
        }

        private readonly object lockObj = new object();
        // The load takes its own lock: a caller holding lockObj waits for it on another thread.
        private readonly object trafficDetectorsLock = new object();

        public DetectorsCache(IStatusMap statusMap)
        {
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
        }

        /// <summary>
        /// Scans every cached unit; returns null when none matches or no units could be loaded.
        /// </summary>
        public Asset GetDetectorUnit(string ipAddress)
        {
            // A unit's IP address is its ExternalId; the keys are the units' Ids.
            return DetectionUnits.Values.FirstOrDefault(asset => asset.ExternalId == ipAddress);
        }

        public Asset GetDetectorUnitById(int id)
        {
            lock (lockObj)
            {
                return DetectionUnits.Values.FirstOrDefault(asset => asset.Id == id);
            }
        }

        public Asset GetDetectionUnitByExternalId(string externalId)
        {
            lock (lockObj)
            {
                return DetectionUnits.Values.FirstOrDefault(asset => asset.ExternalId == externalId);
            }
        }

        /// <summary>
        /// Linear search over all groups; the first detector with that ExternalId wins, and null
        /// comes back if none has it.
        /// </summary>
        public Asset GetDetectorByExternalId(string externalId)
        {
            lock (lockObj)
            {
                return TrafficDetectors.Values
                    .SelectMany(detectors => detectors)
                    .FirstOrDefault(detector => detector.ExternalId == externalId);
            }
        }

        public List<Asset> GetDetectionUnitDetectors(int detectionUnitId)
        {
            lock (lockObj)
            {
                // Copies the group into a new list; an unknown unit Id gives an empty list, never
                // null.
                return TrafficDetectors.TryGetValue(detectionUnitId, out var detectors)
                    ? detectors.ToList()
                    : new List<Asset>();
            }
        }

        public (string IpAddress, Asset DetectionUnit)[] GetDetectorUnits()
        {
            lock (lockObj)
            {
                // Flattens every group, so the result pairs each traffic detector, not each unit,
                // with its ExternalId in the IpAddress slot.
                return TrafficDetectors
                .SelectMany(kvp => kvp.Value.Select(asset => (asset.ExternalId, asset)))
                .ToArray();
            }
        }

        public (string IpAddress, Asset DetectionUnit)[] GetDetectionUnits()
        {
            // One pair per cached unit, each with the unit's ExternalId in the IpAddress slot.
            return DetectionUnits.Select(a => (a.Value.ExternalId, a.Value)).ToArray();
        }

        public Asset GetAssociatedDetector(int id, string code)
        {
            // The id selects a group by detection unit Id, and 0 selects detectors with no unit;
            // null comes back when that group or a matching code is missing.
            if (!TrafficDetectors.TryGetValue(id, out var detectors))
            {
                return null;
            }

            // Compares codes case-insensitively.
            return detectors.FirstOrDefault(d => string.Equals(d.Code, code, StringComparison.OrdinalIgnoreCase));
        }

        public Asset[] GetAssociatedDetectors(int id)
        {
            if (!TrafficDetectors.TryGetValue(id, out var detectors))
            {
                return Array.Empty<Asset>();
            }

            // Returns the stored array itself, whereas GetDetectionUnitDetectors hands out a new
            // list.
            return detectors;
        }

        public bool HasDetectorsAssociated(int id)
        {
            return TrafficDetectors.TryGetValue(id, out var detectors) && detectors.Any();
        }

        public Dictionary<string, Asset[]> GetDetectors()
        {
            lock (lockObj)
            {
                // For each cached unit, keeps the detectors whose detectionunitid parameter parses
                // to the unit's Id; for example, unit key "12" collects detectors with values "12"
                // or "012", and a unit with no match gets an empty array. Every detector is
                // scanned once per unit.
                return DetectionUnits.ToDictionary(
                    du => du.Key,
                    du => TrafficDetectors.Values
                        .SelectMany(td => td)
                        .Where(td => td.Parameters.Any(p =>
                            p.Key.Equals("detectionunitid", StringComparison.OrdinalIgnoreCase) &&
                            p.Value != null &&
                            int.TryParse(p.Value.ToString(), out int value) &&
                            value == int.Parse(du.Key)
                        ))
                        .ToArray()
                );
            }
        }

        public Dictionary<string, Asset> LoadDetectionUnits()
        {
            lock (lockObj)
            {
                // Returns the cached units when there are any; otherwise the status map is read
                // while lockObj is held.
                if (detectionUnits != null && detectionUnits.Count > 0)
                {
                    return detectionUnits;
                }

                try
                {
                    List<Asset> units = statusMap.Asset.GetAll(AssetType.DetectionUnit).ToList();
                    // An empty result is returned but not stored, so the next access queries the
                    // status map again.
                    if (!units.Any())
                    {
                        Logger.Info($"No detection units found in status map.");
                        return new Dictionary<string, Asset>();
                    }

                    // Of two units with the same Id, the first is kept.
                    detectionUnits = units.GroupBy(asset => asset.Id.ToString()).ToDictionary(g => g.Key, g => g.First());

                    Logger.Info($"Loaded {detectionUnits.Count} detection units from status map.");
                }
                catch (Exception ex)
                {
                    Logger.Error("Error loading detection units from status map.", ex);
                    // Stores an empty dictionary after a failure; its zero count makes the next
                    // access retry the load.
                    detectionUnits = new Dictionary<string, Asset>();
                }

                return detectionUnits;
            }
        }

        public Asset GetDetectorByAssociatedAsset(string AssociatedAsset)
        {
            lock (lockObj)
            {
                // Matches Uid ignoring case; null when no detector matches.
                return TrafficDetectors.Values
                    .SelectMany(detectors => detectors)
                    .FirstOrDefault(detector => string.Equals(detector.Uid, AssociatedAsset, StringComparison.OrdinalIgnoreCase));
            }
        }

        public async Task<ConcurrentDictionary<int, Asset[]>> LoadTrafficDetectorsAsync()
        {
            lock (trafficDetectorsLock)
            {
                // Only a cache holding more than 100 unit groups is reused: with 40 groups cached,
                // every call reloads, though the TrafficDetectors property keeps the cached value
                // once it is non-null.
                if (trafficDetectors != null && trafficDetectors.Count > 100)
                {
                    Logger.Debug("Using cached traffic detectors.");
                    return trafficDetectors;
                }
            }

            try
            {
                // Runs the synchronous GetAll on the thread pool; no lock is held here, so
                // overlapping calls each query and each store their own result.
                var detectors = await Task.Run(() => statusMap.Asset.GetAll(AssetType.TrafficDetector).ToList());

                if (!detectors.Any())
                {
                    Logger.Info("No traffic detectors found in status map.");
                    return new ConcurrentDictionary<int, Asset[]>();
                }

                // Every detector gets a Parameters list before grouping, because the grouping
                // looks up its detectionunitid entry; a value of "7" groups under 7, while a
                // non-integer such as "abc" also goes under 0.
                foreach (var detector in detectors)
                {
                    // An empty list is replaced as well as a null one, and the loaded assets
                    // themselves are changed.
                    if (detector.Parameters == null || detector.Parameters.Count == 0)
                    {
                        Logger.Warn($"Detector {detector.Id} has null or empty Parameters. Initializing with an empty collection.");
                        detector.Parameters = new List<AssetParameter>();
                    }
                }

                // Detectors are grouped by their "detectionunitid" parameter; those without a unit
                // go under 0.
                var groupedDetectors = new ConcurrentDictionary<int, Asset[]>(
                    detectors
                        .GroupBy(d => int.TryParse(
                            d.Parameters.FirstOrDefault(p => string.Equals(p.Key, "detectionunitid", StringComparison.OrdinalIgnoreCase))?.Value?.ToString(),
                            out var unitId) ? unitId : 0)
                        .ToDictionary(
                            g => g.Key,
                            g => g.ToArray()
                        )
                );

                lock (trafficDetectorsLock)
                {
                    // Only a successful, non-empty load reaches this assignment.
                    trafficDetectors = groupedDetectors;
                    Logger.Debug("Cached traffic detectors updated.");
                }

                // Counts detectors across all groups, not the number of groups.
                Logger.Info($"Loaded {groupedDetectors.Values.SelectMany(d => d).Count()} traffic detectors from status map.");
                return groupedDetectors;
            }
            catch (Exception ex)
            {
                // Returns an empty dictionary and leaves any earlier cached value in place.
                Logger.Error("Error loading traffic detectors from status map.", ex);
                return new ConcurrentDictionary<int, Asset[]>();
            }
        }
    }
}
