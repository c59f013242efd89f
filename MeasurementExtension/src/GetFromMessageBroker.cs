/*
 * Runs as a hosted service that, when enabled, preloads detector data, subscribes to the
 * configured broker queues and processes each incoming measurement batch through a fixed pipeline.
 * A batch is cut down to known, unblocked assets, then to unclassified measurements, and
 * optionally gains derived vehicles-per-hour samples. It is then deduplicated against a
 * five-second hash window shared by all instances, optionally passes through the plausibility
 * manager, and is finally handed to the flow extension. Any stage that empties the batch ends
 * processing early, and exceptions are logged rather than rethrown. The blocked-ID set is built
 * once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;

/// <summary>
/// Represents a task for retrieving data from Message Broker.
/// </summary>
public class GetFromMessageBroker : HostedServiceBase
{
    private readonly IGetFromMessageBrokerConfig _config;
    private readonly ITrafficCountToTrafficFlowExtensionConfig _flowConfig;
    private readonly ITaskPlausabilityConfig _plausConfig;
    private readonly ITrafficCountToTrafficFlowExtension _flowSender;
    private readonly IPlausabilityManager _plausManager;
    private readonly IMessageBroker _broker;
    private readonly IDetectorsCache _detectorCache;
    /// <summary>
    /// Detector IDs parsed from the injected blocked list, compared against the Id of the asset
    /// resolved for each measurement.
    /// </summary>
    private readonly HashSet<long> _blockedIds;
    protected readonly IStatusMap statusMap;
    /// <summary>
    /// Maps measurement hashes to the UTC time they were last accepted; static, so every instance
    /// of this service shares it, and deduplication locks it.
    /// </summary>
    private static readonly ConcurrentDictionary<string, DateTime> _seen = new ConcurrentDictionary<string, DateTime>();
    /// <summary>
    /// Length of the duplicate window: a repeat of a hash accepted less than five seconds ago is
    /// skipped.
    /// </summary>
    private static readonly TimeSpan _window = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Initializes a new instance of the <see cref="GetFromMessageBroker"/> class.
    /// </summary>
    /// <param name="config">Configuration interface.</param>
    /// <param name="flowConfig">Traffic flow configuration.</param>
    /// <param name="plausConfig">Plausibility configuration.</param>
    /// <param name="flowSender">Traffic flow extension.</param>
    /// <param name="plausManager">Plausibility manager.</param>
    /// <param name="broker">Message broker.</param>
    /// <param name="detectorCache">Cache of detector assets.</param>
    public GetFromMessageBroker(
        IGetFromMessageBrokerConfig config,
        ITrafficCountToTrafficFlowExtensionConfig flowConfig,
        ITaskPlausabilityConfig plausConfig,
        ITrafficCountToTrafficFlowExtension flowSender,
        IPlausabilityManager plausManager,
        IMessageBroker broker,
        IDetectorsCache detectorCache,
        IJsonSerializer serializer,
        IblockedDetectors blockedDetectors,
        IStatusMap statusMap)
    {
        _config = config ?? throw new ArgumentNullException(nameof(config));
        _flowConfig = flowConfig ?? throw new ArgumentNullException(nameof(flowConfig));
        _plausConfig = plausConfig ?? throw new ArgumentNullException(nameof(plausConfig));
        _flowSender = flowSender ?? throw new ArgumentNullException(nameof(flowSender));
        _plausManager = plausManager ?? throw new ArgumentNullException(nameof(plausManager));
        _broker = broker ?? throw new ArgumentNullException(nameof(broker));
        _detectorCache = detectorCache ?? throw new ArgumentNullException(nameof(detectorCache));
        this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
        // A null blocked-detectors object or a null list fails construction with
        // InvalidOperationException, while an empty list simply blocks nothing.
        if (blockedDetectors?.Detectors == null)
        {
            throw new InvalidOperationException("Blocked detectors list is null.");
        }

        _blockedIds = new HashSet<long>(
            blockedDetectors.Detectors
            .Select(id =>
            {
                // Entries that do not parse as long, such as "12a", are logged and dropped instead
                // of failing construction; repeated IDs collapse into one set entry.
                if (long.TryParse(id, out var v))
                {
                    return (long?)v;
                }

                Logger.Warn($"Invalid blocked ID skipped: {id}");
                return null;
            })
            .Where(v => v.HasValue)
            .Select(v => v!.Value)
        );
    }

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken cancellationToken)
    {

        // When disabled, the method returns before subscribing, so no messages are ever handled.
        if (!_config.Enabled)
        {
            return;
        }

        // Preload asset & detector information from status map service 
        await _detectorCache.LoadTrafficDetectorsAsync();

        // The cache is loaded before the handler is attached, so lookups in the first batch can
        // already hit it.
        _broker.Name = GetType().Name;
        _broker.MessageReceived += MessageBrokerMessageReceived;
        _broker.Subscribe(_config.Queues);    
    }

    // Called when new measurement messages arrive from the message broker
    private async void MessageBrokerMessageReceived(object sender, MessageEventArgs e)
    {
        try
        {
            // Messages of any other type, and collections with no items, are ignored without
            // logging.
            if (!(e.Message is MeasurementCollection gm) || !gm.Items.Any())
            {
                return;
            }

            Logger.Info($"Received {gm.Items.Count} measurements.");

            // Step 1: Filter out blocked assets
            var unblocked = gm.Items
                .Where(m =>
                {
                    // The detector cache is consulted first and the status map only when the cache
                    // has no match; a measurement whose asset neither source knows is dropped as
                    // unknown.
                    var asset = _detectorCache.GetDetectorByAssociatedAsset(m.AssociatedAsset) ?? statusMap.Asset.Get(m.AssociatedAsset);
                    if (asset == null)
                    {
                        Logger.Warn($"Unknown asset {m.AssociatedAsset}");
                        return false;
                    }
                    if (_blockedIds.Contains(asset.Id))
                    {
                        Logger.Warn($"Blocked asset {m.AssociatedAsset}");
                        return false;
                    }
                    return true;
                })
                .ToList();

            Logger.Info($"After blocking: {unblocked.Count} remain.");

            if (!unblocked.Any())
            {
                return;
            }

            // Step 2: Keep only measurements that are not yet classified
            var classificationCandidates = unblocked.Where(m => !m.IsClassified).ToList();
            Logger.Info($"After classification: {classificationCandidates.Count} remain.");

            if (!classificationCandidates.Any())
            {
                return;
            }

            // Step 3: Extend traffic count to traffic flow
            MeasurementCollection classifiedCollection;
            // When flow extension is off, the candidates pass through unchanged; when it is on,
            // their samples are modified in place and may gain flow samples.
            if (!_flowConfig.Enabled)
            {
                // If flow extension not enabled, just pass through
                classifiedCollection = new MeasurementCollection { Items = classificationCandidates };
            }
            else
            {
                // A topic with fewer than two dot-separated parts throws here; the catch below
                // logs it and the whole batch is dropped.
                classifiedCollection = ExtendTrafficCountToTrafficFlow(new MeasurementCollection { Items = classificationCandidates }, e.Topic);
            }

            // Step 4: Remove duplicates
            var deduplicated = RemoveDuplicateMeasurements(classifiedCollection);

            Logger.Info($"After deduplication: {deduplicated.Items.Count} remain.");

            // Deduplication can empty the batch, for example when the same batch is delivered
            // again within five seconds.
            if (!deduplicated.Items.Any())
            {
                return;
            }

            // Step 5: Plausibility checking
            if (_plausConfig.Enabled)
            {
                // The check keeps in the collection only the measurements that pass, and only
                // those are sent on.
                await _plausManager.CheckPlausabilityAsync(deduplicated);

                Logger.Info($"Plausibility checked; retaining all {deduplicated.Items.Count} measurements.");
            }

            // Step 6: Send to flow extension
            Logger.Info($"Sending to flow extension:");

            // The grouping only feeds the log lines; the collection sent is the flat deduplicated
            // one.
            foreach (var asset in deduplicated.Items.GroupBy(m => m.AssociatedAsset))
            {
                Logger.Info($"  Asset {asset.Key}: {asset.Count()} measurements.");
            }

            _flowSender.SendTrafficCountWithFlow(deduplicated);
        }
        catch (Exception exception)
        {
            // Any exception from lookup, extension, deduplication, plausibility checking or
            // sending ends the batch here, so a failure before sending means none of it is
            // forwarded.
            Logger.Error(exception, "Error in MessageBrokerMessageReceived");
        }
    }

    // Remove duplicate measurements.
    private MeasurementCollection RemoveDuplicateMeasurements(MeasurementCollection measurementCollection)
    {
        var cleanList = new List<Measurement>();
        // Read once, so every hash accepted in this batch gets the same timestamp and all window
        // checks use one reference time.
        var now = DateTime.UtcNow;
        var windowStart = now - _window;

        // Expiry, lookup and insert happen under one lock, so two batches handled at the same time
        // cannot both accept the same hash.
        lock (_seen)
        {
            // clean up old hashes
            foreach (var key in _seen.Keys.ToList())
            {
                // Expired entries are removed first, so the dictionary holds only about five
                // seconds of accepted hashes.
                if (_seen[key] < windowStart)
                {
                    _seen.TryRemove(key, out _);
                }
            }

            foreach (var m in measurementCollection.Items)
            {
                // Measurements with a null or empty asset are left out of the result entirely, not
                // passed through.
                if (string.IsNullOrEmpty(m.AssociatedAsset))
                    continue;

                string hash = ComputeMeasurementHash(m);

                // Example: with two identical measurements in one batch, the first is stored with
                // now, the second sees an age of zero, below five seconds, and is skipped.
                if (_seen.TryGetValue(hash, out var lastSeen) && (now - lastSeen) < _window)
                {
                    Logger.Warn($"Duplicate measurement {hash}, skipping.");
                    continue;
                }

                cleanList.Add(m);
                _seen[hash] = now;
            }
        }

        return new MeasurementCollection { Items = cleanList };
    }

    /// <summary>
    /// Builds a SHA-256 fingerprint from the normalized asset, the measurement time truncated to
    /// whole seconds, and the sample times and values in time order.
    /// </summary>
    private static string ComputeMeasurementHash(Measurement measurement)
    {
        var sb = new StringBuilder();

        // The asset is trimmed and upper-cased, so " abc " and "ABC" give the same hash.
        sb.Append(measurement.AssociatedAsset?.Trim().ToUpperInvariant() ?? "");

        // Truncate timestamp to whole seconds to avoid sub-second jitter
        var normalizedTime = new DateTime(
            measurement.MeasurementTime.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond,
            measurement.MeasurementTime.Kind
        );
        // Only the truncated ticks are appended, so times 10.1 s and 10.9 s past the same minute
        // hash alike; the DateTime kind does not enter the hash.
        sb.Append(normalizedTime.Ticks);

        if (measurement.Samples != null)
        {
            // Sorting by sample time keeps the hash the same whatever order the samples arrive in.
            foreach (var s in measurement.Samples.OrderBy(s => s.SampleTime))
            {
                sb.Append(s.SampleTime.Ticks);
                sb.Append(s.Value);
            }
        }

        using var sha256 = SHA256.Create();
        var bytes = Encoding.UTF8.GetBytes(sb.ToString());
        var hashBytes = sha256.ComputeHash(bytes);

        // Turns the 32-byte digest into 64 uppercase hex characters.
        return BitConverter.ToString(hashBytes).Replace("-", "");
    }

    private MeasurementCollection ExtendTrafficCountToTrafficFlow(MeasurementCollection mc, string topic)
    {
        // Split topic and validate
        string[] parts = topic.Split('.');
        if (parts.Length < 2)
        {
            throw new ArgumentException($"Invalid topic format: '{topic}'");
        }

        // The second topic segment, with every "adapter" removed, becomes the owner; for example,
        // topic "a.radaradapter.x" gives owner "radar".
        string owner = parts[1].Replace("adapter", "");

        // set origin for all samples
        foreach (var measurement in mc.Items)
        {
            if (measurement.Samples != null)
            {
                foreach (var sample in measurement.Samples)
                {
                    // This overwrites the origin of every sample on every measurement, not only on
                    // speed measurements: the adapter's detectors are machines, as for the flow
                    // samples added below.
                    sample.Origin = new DataSource
                    {
                        Type = DataSourceType.Machine,
                        Owner = owner
                    };
                }
            }
        }

        // process only speed measurements
        foreach (var speed in mc.Items.Where(m => m.Type == MeasurementType.VehicleSpeed && m.Samples != null))
        {
            // Collects new flow samples for one speed measurement: each group of samples sharing
            // time and period gets at most one, and groups that already hold a flow sample or lack
            // a traffic-data sample with a positive period are skipped.
            var samplesToAdd = new List<Sample>();

            // group by time + period
            foreach (var g in speed.Samples.GroupBy(s => new { s.SampleTime, s.Period }))
            {
                // skip if already has hourly flow
                if (g.Any(s => s.Type.Type == SampleType.TrafficFlowType))
                    continue;

                // find traffic data sample
                var trafficData = g.FirstOrDefault(s =>
                    s.Type.Type == SampleType.TrafficData &&
                    s.Period > 0);

                if (trafficData == null)
                    continue;

                // Scales the count to an hourly rate: a value of 50 over a period of 300 becomes
                // 50 * 3600 / 300 = 600 vehicles per hour; the positive-period filter prevents
                // division by zero.
                double rate = Convert.ToDouble(trafficData.Value) * 3600 / trafficData.Period;

                samplesToAdd.Add(new Sample
                {
                    SampleTime = trafficData.SampleTime,
                    Period = trafficData.Period,
                    Accuracy = trafficData.Accuracy,
                    Value = rate,
                    Type = new SampleTypeInfo
                    {
                        Type = SampleType.TrafficFlowType,
                        Unit = SampleUnitType.VehiclePerHour
                    },
                    Origin = new DataSource(DataSourceType.Machine, owner)
                });
            }

            // The new samples are appended only after the group loop has finished.
            speed.Samples.AddRange(samplesToAdd);
        }

        // Returns the same collection it received, with its samples changed in place.
        return mc;
    }

    /// <summary>
    /// Triggers when service is shutting down.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing)
        {
            // The handler is detached before the broker is disposed, so this instance takes no
            // further batches once disposing.
            _broker.MessageReceived -= MessageBrokerMessageReceived;
            _broker?.Dispose();
        }
    }
}
