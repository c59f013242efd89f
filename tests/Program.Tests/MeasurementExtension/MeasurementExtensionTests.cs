/*
 * Tests for the MeasurementExtension service. Most tests build a ServiceHost from its
 * DependencyFactory, the Settings dictionary and the StatusMap assets; the others call the
 * plausibility manager, the plausibility agent or the detectors cache taken from that host's
 * services. Message tests drop a MeasurementCollection into the broker queue with Drop and read
 * what reached the output topic with Sent. Measurement times come from NewTime, so two tests never
 * send the same time. Two fakes replace dependencies: CountingAgent counts and times the
 * gap-and-zero procedure, and FailingStatusMap makes asset listing throw while Down is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.DataLayer.Plausability;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Plausability;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Tasks;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Program.Tests.MeasurementExtension
{
    /// <summary>
    /// Runs MeasurementExtension through its own DependencyFactory. Sequential, because the service keeps its
    /// de-duplication record in a static field and reads blockedDetectors.json from the working directory.
    /// </summary>
    [Collection(nameof(MeasurementExtensionTests))]
    [CollectionDefinition(nameof(MeasurementExtensionTests), DisableParallelization = true)]
    public class MeasurementExtensionTests
    {
        /// <summary>
        /// Queue the service is set to read from (Queues:0 in Settings); the start test waits for a
        /// folder of this name under the broker folder.
        /// </summary>
        private const string Queue = "omnia.cityadapter.measurements";
        /// <summary>
        /// Topic set as the flow extension's OutputTopic; SentAssets reads it when no topic is
        /// given.
        /// </summary>
        private const string Output = "omnia.measurements.flow";
        /// <summary>
        /// Counter behind NewTime, raised with Interlocked so each call gets the next minute even
        /// from parallel threads.
        /// </summary>
        private static int timeSlot;

        private static readonly object StatusMap = new
        {
            Assets = new object[]
            {
                new { Id = 100, Uid = "DU-100", ExternalId = "10.0.0.100", Type = "DetectionUnit" },
                new
                {
                    Id = 101, Uid = "DET-101", Type = "TrafficDetector",
                    Parameters = new[]
                    {
                        new { Key = "detectionunitid", Value = "100" },
                        new { Key = "PLS_FlowCapacity", Value = "1800" },
                        new { Key = "PLS_ConsecutiveZerosNumber", Value = "3" },
                    },
                },
                new { Id = 102, Uid = "DET-102", Code = "D102", Type = "TrafficDetector", Parameters = new[] { new { Key = "detectionunitid", Value = "100" } } },
                new { Id = 103, Uid = "DET-103", Type = "TrafficDetector" },
                new { Id = 104, Uid = "DET-104", Type = "TrafficDetector" },
            },
        };

        private static Dictionary<string, string> Settings(params (string Key, string Value)[] overrides)
        {
            // Defaults: broker reading on, plausibility task off with a one-hour timer, and
            // default thresholds of flow 3000, occupancy 100, speed 200 and five consecutive
            // zeros.
            var settings = new Dictionary<string, string>
            {
                ["GetFromMessageBroker:Enabled"] = "true",
                ["GetFromMessageBroker:Queues:0"] = Queue,
                ["TrafficCountToTrafficFlowExtension:OutputTopic"] = Output,
                ["TaskPlausability:Enabled"] = "false",
                ["TaskPlausability:Timer:Interval"] = "01:00:00",
                ["TaskPlausability:ThresholdsDefault:PLS_FlowCapacity"] = "3000",
                ["TaskPlausability:ThresholdsDefault:PLS_OccupancyThreshold"] = "100",
                ["TaskPlausability:ThresholdsDefault:PLS_SpeedThreshold"] = "200",
                ["TaskPlausability:ThresholdsDefault:PLS_ConsecutiveZerosNumber"] = "5",
            };
            foreach (var (key, value) in overrides)
            {
                // The indexer replaces a base entry of the same key, where Add would throw; a key
                // not in the base is added.
                settings[key] = value;
            }

            return settings;
        }

        /// <summary>
        /// Builds and starts a host with a fresh DependencyFactory; tests that call services
        /// directly build the ServiceHost without Start.
        /// </summary>
        private static ServiceHost Start(params (string Key, string Value)[] overrides)
            => new ServiceHost(new DependencyFactory(), Settings(overrides), StatusMap).Start();

        /// <summary>A measurement time no other test uses, so the 5 s de-duplication does not reach across tests.</summary>
        private static DateTime NewTime() => new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(Interlocked.Increment(ref timeSlot));

        /// <summary>
        /// Each sample gets the measurement's own time, period 300 and unit VehiclePerHour, with
        /// its kind (Flow, Speed) as the sample type; no origin is set here.
        /// </summary>
        private static object M(string asset, DateTime time, string type = "TotalIntensity", bool classified = false,
            params (string Type, double Value)[] samples)
            => new
            {
                AssociatedAsset = asset,
                MeasurementTime = time,
                Type = type,
                IsClassified = classified,
                Samples = samples.Select(s => new { SampleTime = time, Period = 300, Value = s.Value, Type = new { s.Type, Unit = "VehiclePerHour" } }),
            };

        /// <summary>
        /// Puts the measurements in the Items list of the message body.
        /// </summary>
        private static object Collection(params object[] items) => new { Items = items };

        /// <summary>
        /// Flattens the Items of every message on the topic into their AssociatedAsset values, in
        /// order.
        /// </summary>
        private static List<string> SentAssets(ServiceHost host, string topic = Output)
            => host.Sent(topic).SelectMany(m => m["Message"]["Items"]).Select(i => (string)i["AssociatedAsset"]).ToList();

        [Fact]
        public void StartsBothServicesAndStopsOnRequest()
        {
            // Plausibility is enabled so that both hosted services are expected to be registered.
            using var host = Start(("TaskPlausability:Enabled", "true"));
            var services = host.Host.Services.GetServices<IHostedService>().Select(s => s.GetType()).ToList();

            Assert.Contains(typeof(GetFromMessageBroker), services);
            Assert.Contains(typeof(TaskPlausability), services);
            // Waits for the queue's folder under the broker folder before asking StopAsync to
            // finish within ten seconds.
            Assert.True(ServiceHost.Wait(() => Directory.Exists(Path.Combine(host.BrokerFolder, Queue))));
            Assert.True(host.Host.StopAsync().Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void DropsUnknownBlockedAndClassifiedAndSendsTotalIntensityWithOrigin()
        {
            using var host = Start();
            var time = NewTime();
            // Only DET-101 may come out: DET-999 has no asset, DET-102 is classified, DET-103 is a
            // VehicleSpeed measurement and not TotalIntensity, and DET-104 must be dropped as
            // well.
            host.Drop(Queue, "MeasurementCollection", Collection(
                M("DET-101", time, samples: ("Flow", 600)),
                M("DET-999", time, samples: ("Flow", 600)),
                M("DET-104", time, samples: ("Flow", 600)),
                M("DET-102", time, classified: true, samples: ("Flow", 600)),
                M("DET-103", time, "VehicleSpeed", samples: ("TrafficData", 25))));

            // Single on the message and on its items fails the test if anything besides DET-101
            // got through.
            var sent = host.Sent(Output).Single()["Message"]["Items"].Single();

            Assert.Equal("DET-101", (string)sent["AssociatedAsset"]);
            // M sets no origin, so Machine and city are what the service puts on the samples.
            Assert.Equal("Machine", (string)sent["Samples"][0]["Origin"]["Type"]);
            Assert.Equal("city", (string)sent["Samples"][0]["Origin"]["Owner"]);
        }

        [Fact]
        public void SendsMatrixBatchesWhenConfigured()
        {
            // With UseMeasurementMatrix on, one MeasurementMatrixCollection message is expected,
            // listing both assets in the order they were dropped.
            using var host = Start(("TrafficCountToTrafficFlowExtension:UseMeasurementMatrix", "true"));
            var time = NewTime();
            host.Drop(Queue, "MeasurementCollection", Collection(M("DET-101", time, samples: ("Flow", 1)), M("DET-102", time, samples: ("Flow", 2))));

            var sent = host.Sent(Output).Single();

            Assert.Equal("MeasurementMatrixCollection", (string)sent["Type"]);
            Assert.Equal(new[] { "DET-101", "DET-102" }, sent["Message"][0]["AssociatedAssets"].Select(a => (string)a));
        }

        [Fact]
        public void DropsARepeatedMeasurementWithinFiveSeconds()
        {
            using var host = Start();
            var time = NewTime();
            host.Drop(Queue, "MeasurementCollection", Collection(M("DET-101", time, samples: ("Flow", 600))));
            // Reads the output after the first drop, so the first measurement is handled before
            // the repeat arrives.
            host.Sent(Output);
            // The repeat is DET-101 in lower case with a trailing blank, 300 ms later, and must
            // count as the same measurement; DET-102 in the same drop still goes out.
            host.Drop(Queue, "MeasurementCollection", Collection(M("det-101 ", time.AddMilliseconds(300), samples: ("Flow", 600)), M("DET-102", time, samples: ("Flow", 5))));

            var sent = host.Sent(Output, 2);

            // Across both drops exactly one DET-101 and one DET-102 must have been sent.
            Assert.Equal(new[] { "DET-101", "DET-102" }, SentAssets(host));
        }

        /// <summary>
        /// Rows: broker reading off; a queue name without a dot with the flow extension on, which
        /// sends nothing; the same queue with the flow extension off, which sends.
        /// </summary>
        [Theory]
        [InlineData(false, Queue, true, false)]
        [InlineData(true, "measurements", true, false)]
        [InlineData(true, "measurements", false, true)]
        public void SendsNothingWhenDisabledOrTopicHasNoDot(bool enabled, string queue, bool flowExtension, bool sends)
        {
            // The topic is only parsed by the flow extension; with it off, a dot-less topic passes.
            using var host = Start(("GetFromMessageBroker:Enabled", enabled.ToString()), ("GetFromMessageBroker:Queues:0", queue),
                ("TrafficCountToTrafficFlowExtension:Enabled", flowExtension.ToString()));
            host.Drop(queue, "MeasurementCollection", Collection(M("DET-101", NewTime(), samples: ("Flow", 600))));
            // Waits up to 1.5 s for the queue's done folder, then half a second more so a late
            // send would still be counted.
            ServiceHost.Wait(() => Directory.Exists(Path.Combine(host.BrokerFolder, queue, "done")), 1500);
            Thread.Sleep(500);

            // With timeoutMs 0 only what was sent by now is counted.
            Assert.Equal(sends, host.Sent(Output, timeoutMs: 0).Count == 1);
            // The done folder must exist exactly when broker reading is enabled.
            Assert.Equal(enabled, Directory.Exists(Path.Combine(host.BrokerFolder, queue, "done")));
        }

        /// <summary>
        /// Reason 3 is flow over capacity (DET-101: 2000 over its own 1800; DET-102: 3500 over the
        /// default 3000, 2000 under it), 4 occupancy 101 over 100, 5 speed 201 over 200, and 6 a
        /// zero speed with flow 600 or a zero flow with speed 40; 0 means plausible.
        /// </summary>
        [Theory]
        [InlineData("DET-101", 2000, 10, 50, 3)]  // over the detector's own PLS_FlowCapacity
        [InlineData("DET-102", 2000, 10, 50, 0)]  // under the default capacity
        [InlineData("DET-102", 3500, 10, 50, 3)]
        [InlineData("DET-102", 600, 101, 50, 4)]
        [InlineData("DET-102", 600, 10, 201, 5)]
        [InlineData("DET-102", 600, 10, 0, 6)]
        [InlineData("DET-102", 0, 10, 40, 6)]
        public async Task PlausibilityOpensARowWithTheReasonAndDropsTheMeasurement(string asset, double flow, double occupancy, double speed, int reason)
        {
            // Not started: the plausibility check is called directly on the host's services.
            using var host = new ServiceHost(new DependencyFactory(), Settings(("TaskPlausability:Enabled", "true")), StatusMap);
            var manager = host.Host.Services.GetRequiredService<IPlausabilityManager>();
            var collection = Collection(asset, flow, occupancy, speed);

            await manager.CheckPlausabilityAsync(collection);

            // Reads the open rows of detectors 101 and 102 in one call.
            var rows = host.Host.Services.GetRequiredService<IPlausabilityAgent>().GetOpenPlausability("101,102").ToList();
            // A plausible measurement stays in the collection and an implausible one is removed
            // from it.
            Assert.Equal(reason == 0 ? 1 : 0, collection.Items.Count);
            Assert.Equal(reason == 0 ? new int[0] : new[] { reason }, rows.Select(r => r.ReasonID));
        }

        /// <summary>
        /// One TotalIntensity measurement with flow, occupancy and speed samples at a fresh time,
        /// each sample with a Human origin owned by city.
        /// </summary>
        private static MeasurementCollection Collection(string asset, double flow, double occupancy, double speed)
        {
            var time = NewTime();
            Sample S(SampleType type, double value) => new Sample
            {
                SampleTime = time, Period = 300, Value = value,
                Type = new SampleTypeInfo { Type = type }, Origin = new DataSource(DataSourceType.Human, "city"),
            };
            return new MeasurementCollection(new[]
            {
                new Measurement
                {
                    AssociatedAsset = asset, MeasurementTime = time, Type = MeasurementType.TotalIntensity,
                    Samples = new List<Sample> { S(SampleType.Flow, flow), S(SampleType.Occupancy, occupancy), S(SampleType.Speed, speed) },
                },
            });
        }

        [Fact]
        public async Task PlausibleMeasurementClosesTheOpenRowAndZeroStreakIsReason2()
        {
            using var host = new ServiceHost(new DependencyFactory(), Settings(("TaskPlausability:Enabled", "true")), StatusMap);
            var manager = host.Host.Services.GetRequiredService<IPlausabilityManager>();
            var agent = host.Host.Services.GetRequiredService<IPlausabilityAgent>();
            // Opens a reason-4 row for detector 102 and a reason-2 row for detector 101 whose zero
            // count, 3, already equals that detector's own zero limit.
            agent.SetPlausability(new PlausabilityData { DetectorID = 102, ReasonID = 4, StartTime = DateTime.Now });
            agent.SetPlausability(new PlausabilityData { DetectorID = 101, ReasonID = 2, StartTime = DateTime.Now, CountLastZeros = 3 });

            // Values 600, 10 and 50 pass every threshold, so DET-102's open row is expected to
            // close.
            var plausible = Collection("DET-102", 600, 10, 50);
            await manager.CheckPlausabilityAsync(plausible);
            var zeros = Collection("DET-101", 600, 10, 50);
            // DET-101 is checked with the same values, yet the test requires it removed and its
            // reason-2 count raised from 3 to 4.
            await manager.CheckPlausabilityAsync(zeros);

            Assert.Single(plausible.Items);
            Assert.Empty(agent.GetOpenPlausability("102"));
            Assert.Empty(zeros.Items);
            Assert.Equal(4, agent.GetOpenPlausability("101").Single(r => r.ReasonID == 2).CountLastZeros);
        }

        [Fact]
        public async Task PlausibilityDropsAMeasurementWithoutAssetAndStillChecksTheOthers()
        {
            using var host = new ServiceHost(new DependencyFactory(), Settings(("TaskPlausability:Enabled", "true")), StatusMap);
            var collection = Collection("DET-102", 3500, 10, 50);
            // A measurement with a null asset is added beside DET-102 at flow 3500, over the
            // default 3000.
            collection.Items.Add(Collection(null, 600, 10, 50).Items[0]);

            await host.Host.Services.GetRequiredService<IPlausabilityManager>().CheckPlausabilityAsync(collection);

            // Both are removed: the null-asset one, and DET-102, which was still checked.
            Assert.Empty(collection.Items);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]  // the samples keep no origin
        public void PlausibilityChecksAMessageWithAMeasurementWithoutAssetOrSamplesWithoutOrigin(bool flowExtension)
        {
            // Runs once with the flow extension on and once with it off, which is when the samples
            // reach plausibility without an origin.
            using var host = Start(("TaskPlausability:Enabled", "true"), ("TrafficCountToTrafficFlowExtension:Enabled", flowExtension.ToString()));
            var time = NewTime();
            // The null-asset measurement and DET-102 at flow 5000, over the default 3000, must
            // both be dropped, leaving DET-101.
            host.Drop(Queue, "MeasurementCollection", Collection(
                M(null, time, samples: new[] { ("Flow", 600.0), ("Speed", 50.0) }),
                M("DET-101", time, samples: new[] { ("Flow", 600.0), ("Speed", 50.0) }),
                M("DET-102", time, samples: new[] { ("Flow", 5000.0), ("Speed", 50.0) })));

            Assert.Equal(new[] { "DET-101" }, SentAssets(host));
        }

        [Fact]
        public void PlausibilityDropsImplausibleMeasurementsBeforeSending()
        {
            using var host = Start(("TaskPlausability:Enabled", "true"));
            var time = NewTime();
            host.Drop(Queue, "MeasurementCollection", Collection(
                M("DET-101", time, samples: new[] { ("Flow", 600.0), ("Speed", 50.0) }),
                M("DET-102", time, samples: new[] { ("Flow", 5000.0), ("Speed", 50.0) })));

            Assert.Equal(new[] { "DET-101" }, SentAssets(host));
            // Flow 5000 over the default 3000 leaves an open row with reason 3 for detector 102.
            Assert.Equal(3, host.Host.Services.GetRequiredService<IPlausabilityAgent>().GetOpenPlausability("102").Single().ReasonID);
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 0)]
        public void GapAndZeroProcedureRunsAtStartAndOnEachTick(bool enabled, int minimumCalls)
        {
            // The counting agent replaces the database agent for the gap-and-zero procedure.
            var agent = new CountingAgent();
            RunWithTickEverySecond(agent, enabled, 2500);

            // With a 1 s tick over 2.5 s, a run at start and the ticks give at least 2 and at most
            // 4 calls; disabled gives none.
            Assert.InRange(agent.Calls, minimumCalls, enabled ? 4 : 0);
        }

        [Fact]
        public void ASlowGapProcedureDelaysTheNextTickInsteadOfRunningBesideIt()
        {
            // Each run takes 3 s against a 1 s tick over 3.5 s, so ticks that do not wait would
            // overlap runs.
            var agent = new CountingAgent { CallMs = 3000 };
            RunWithTickEverySecond(agent, true, 3500);

            // The start's run may overlap the first tick; ticks that did not wait would make three runs at once.
            Assert.InRange(agent.MostAtOnce, 1, 2);
        }

        /// <summary>Runs the service with the given database agent and a timer ticking every second, for a while.</summary>
        private static void RunWithTickEverySecond(CountingAgent agent, bool enabled, int milliseconds)
        {
            // Built by hand rather than through ServiceHost so the counting agent can be
            // registered before Build.
            var builder = Host.CreateApplicationBuilder(new[] { "--contentRoot", Path.GetTempPath() });
            // Broker reading is off and the status map points at none.json in the temp folder,
            // which this test does not create.
            builder.Configuration.AddInMemoryCollection(Settings(("TaskPlausability:Enabled", enabled.ToString()),
                ("TaskPlausability:Timer:Interval", "00:00:01"), ("GetFromMessageBroker:Enabled", "false"),
                ("StatusMap:File", Path.Combine(Path.GetTempPath(), "none.json"))));
            new DependencyFactory().Initialize(builder.Services, builder.Configuration);
            // Added after Initialize, so this is the IPlausabilityAgent the container resolves, as
            // the last registration of a service wins.
            builder.Services.AddSingleton<IPlausabilityAgent>(agent);
            using var host = builder.Build();
            host.Start();

            Thread.Sleep(milliseconds);
            // Waits for the stop, so no run starts after the test has read the counts.
            host.StopAsync().Wait();
        }

        private sealed class CountingAgent : IPlausabilityAgent
        {
            /// <summary>
            /// Calls counts every run; CallMs is how long each run blocks; MostAtOnce is the
            /// highest number of runs in progress at the same moment.
            /// </summary>
            public int Calls;
            public int CallMs;
            public int MostAtOnce;
            private int running;

            public IEnumerable<PlausabilityData> GetOpenPlausability(string detectorIds) => new PlausabilityData[0];

            public bool SetPlausability(PlausabilityData data) => true;

            public bool ClosePlausability(PlausabilityData data) => true;

            public int SetPlausabilityGapAndConsecutiveZeros(string detectorIds)
            {
                var calls = Interlocked.Increment(ref Calls);
                // The lock makes raising running and comparing it with MostAtOnce one step, so two
                // starting runs cannot both record the same value.
                lock (this)
                {
                    MostAtOnce = Math.Max(MostAtOnce, ++running);
                }

                // Blocks for CallMs so that runs left to overlap would show in MostAtOnce.
                Thread.Sleep(CallMs);
                Interlocked.Decrement(ref running);
                return calls;
            }
        }

        /// <summary>Runs a cache lookup, failing rather than hanging when it does not end.</summary>
        private static T Soon<T>(Func<T> lookup)
        {
            // Runs on the thread pool, so a lookup that blocks forever fails after ten seconds
            // instead of hanging the test.
            var task = Task.Run(lookup);
            Assert.True(task.Wait(TimeSpan.FromSeconds(10)), "The lookup does not end.");
            return task.Result;
        }

        [Fact]
        public void DetectorsCacheFindsAUnitByItsAddressAndItsDetectorsOnTheFirstLookup()
        {
            using var host = new ServiceHost(new DependencyFactory(), Settings(), StatusMap);
            var cache = host.Host.Services.GetRequiredService<IDetectorsCache>();

            // The unit's detectors are the assets with detectionunitid 100, found on the first
            // lookup.
            Assert.Equal(new[] { "DET-101", "DET-102" }, Soon(() => cache.GetDetectionUnitDetectors(100)).Select(d => d.Uid).OrderBy(u => u));
            // The code d102 finds D102, so the code match ignores case.
            Assert.Equal("DET-102", cache.GetAssociatedDetector(100, "d102")?.Uid);
            // The unit is found by its ExternalId, the address 10.0.0.100.
            Assert.Equal("DU-100", cache.GetDetectorUnit("10.0.0.100")?.Uid);
        }

        [Fact]
        public void DetectorsCacheReadsAgainAfterAFailedReadAndKeepsOneOfTwoUnitsWithOneId()
        {
            // Two detection units share Id 100; the cache must keep DU-100.
            using var host = new ServiceHost(new DependencyFactory(), Settings(), new
            {
                Assets = new object[]
                {
                    new { Id = 100, Uid = "DU-100", Type = "DetectionUnit" },
                    new { Id = 100, Uid = "DU-100-OLD", Type = "DetectionUnit" },
                    new { Id = 101, Uid = "DET-101", Type = "TrafficDetector" },
                },
            });
            // Wraps the host's status map so GetAll throws while Down; the cache is built on the
            // wrapper directly, not taken from the host.
            var statusMap = new FailingStatusMap(host.Host.Services.GetRequiredService<IStatusMap>()) { Down = true };
            var cache = new DetectorsCache(statusMap);
            // While the map is down, lookups give null instead of throwing.
            Assert.Null(cache.GetDetectorUnitById(100));
            Assert.Null(Soon(() => cache.GetDetectorByAssociatedAsset("DET-101")));

            statusMap.Down = false;

            // The same cache instance must read again once the map is up.
            Assert.Equal("DU-100", cache.GetDetectorUnitById(100)?.Uid);
            Assert.Equal(101, Soon(() => cache.GetDetectorByAssociatedAsset("DET-101"))?.Id);
        }

        /// <summary>A status map whose reads fail while it is down.</summary>
        private sealed class FailingStatusMap : IStatusMap, IAssetProvider
        {
            private readonly IStatusMap statusMap;

            public FailingStatusMap(IStatusMap statusMap) => this.statusMap = statusMap;

            public bool Down;

            public IAssetProvider Asset => this;

            /// <summary>
            /// Arcs and single-asset lookups pass through even while Down; only GetAll fails.
            /// </summary>
            public IArcProvider Arc => statusMap.Arc;

            public Asset Get(string uid) => statusMap.Asset.Get(uid);

            public Asset Get(AssetExternalKey key) => statusMap.Asset.Get(key);

            public bool TryGet(string uid, out Asset asset) => statusMap.Asset.TryGet(uid, out asset);

            public bool Exists(string uid) => statusMap.Asset.Exists(uid);

            public IEnumerable<Asset> GetAll(AssetType type) => Down ? throw new IOException("The status map is down.") : statusMap.Asset.GetAll(type);
        }

        /// <summary>
        /// Row one: a file listing "x" and "102"; the bad entry is skipped and 102 is blocked, so
        /// only DET-101 goes out. Row two: no file, nothing blocked.
        /// </summary>
        [Theory]
        [InlineData("{ \"Detectors\": [ \"x\", \"102\" ] }", new[] { "DET-101" })]
        [InlineData(null, new[] { "DET-101", "DET-102" })]
        public void BlockedDetectorsFileBlocksItsIdsAndSkipsBadOnes(string file, string[] expected)
        {
            // A fresh temporary folder, deleted at the end, holds the file.
            var folder = Directory.CreateTempSubdirectory("blocked").FullName;
            var previous = Environment.CurrentDirectory;
            if (file != null)
            {
                File.WriteAllText(Path.Combine(folder, "blockedDetectors.json"), file);
            }

            // The working directory is switched before the host starts, so the service finds the
            // file (or none) in this folder.
            Environment.CurrentDirectory = folder;
            try
            {
                using var host = Start();
                var time = NewTime();
                host.Drop(Queue, "MeasurementCollection", Collection(M("DET-101", time, samples: ("Flow", 1)), M("DET-102", time, samples: ("Flow", 2))));

                Assert.Equal(expected, SentAssets(host));
            }
            finally
            {
                // The host, declared inside the try, is disposed at the end of that block, so it
                // has stopped before the directory is restored and the folder deleted.
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }
    }
}
