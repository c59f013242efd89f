/*
 * Each test starts an adapter host whose stub answers "OK" on one PTV Optima POST path and enables
 * one push task with a one-second timer and no offset. It then drops broker messages built from
 * anonymous objects by M, S and Items, and checks the received requests. M builds a measurement, S
 * a sample and Items a collection. Soon picks sample times that fall inside the next timer window
 * of a 4 s task, so a push is due soon after the drop. Two tests skip the host's broker: one
 * drives a task through the hand-raised Broker so a handler's exception surfaces in the test, and
 * one calls the cycle extension methods directly on the shipped interstage template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Program.Tests.PtvAdapter
{
    /// <summary>The jobs that take broker messages and push them to PTV Optima: AnprSender, DynamicInterStage, StageTiming, TrafficState.</summary>
    public class PushJobTests
    {
        /// <summary>
        /// Fixed UTC measurement time used unless a sample passes its own; it also appears in the
        /// expected CSV lines.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc);

        private static object M(string asset, string type, params object[] samples)
            => new { AssociatedAsset = asset, MeasurementTime = T0, Type = type, Samples = samples };

        /// <summary>
        /// Period 60 and accuracy 90 are fixed, which is why pushes show accu="90"; source defaults
        /// to Measurement and tests pass other origins to check the filter.
        /// </summary>
        private static object S(string type, string unit, object value, DateTime? time = null, string source = "Measurement")
            => new { SampleTime = time ?? T0, Period = 60, Value = value, Accuracy = 90, Type = new { Type = type, Unit = unit }, Origin = new { Type = source, Owner = "test" } };

        private static object Items(params object[] items) => new { Items = items };

        /// <summary>
        /// The OK response is registered before the host starts so the first push is answered; the
        /// test's own pairs are appended after the defaults.
        /// </summary>
        private static AdapterHost Start(string task, string path, params (string, string)[] settings)
        {
            var host = new AdapterHost();
            host.Respond("POST", path, "OK");
            return host.Start(new[] { ($"{task}:Enabled", "true"), ($"{task}:Timer:Interval", "00:00:01"), ($"{task}:Timer:OffSet", "00:00:00") }.Concat(settings).ToArray());
        }

        /// <summary>
        /// A received request is stored as headers, a blank line, then the body; only the text
        /// after the first blank line is returned.
        /// </summary>
        private static string Body(string request) => request.Substring(request.IndexOf("\n\n") + 2);

        /// <summary>The middle of the first 4 s timer window whose tick is over 2 s away: a message read up to 2 s late still lands in it.</summary>
        private static DateTime Soon() => new DateTime(DateTime.UtcNow.AddSeconds(2).Ticks / (4 * TimeSpan.TicksPerSecond) * (4 * TimeSpan.TicksPerSecond), DateTimeKind.Utc).AddSeconds(2);

        [Fact]
        public void AnprSenderPushesThePlatesOfPlacedCamerasAsCsvBatches()
        {
            // MaxPlatesToSend 2 splits three plates into pushes of two and one.
            using var host = Start("ANPRSenderTask", "platetags", ("ANPRSenderTask:MaxPlatesToSend", "2"));
            host.Adapter.Drop("omnia.anpradapter.plates", "MeasurementMatrixCollection", new object[0]);
            // Only CAM-41's Raw measurement yields plates: the CAM-99, DET-21 and TotalIntensity
            // measurements leave nothing, and the Speed sample between plates is skipped.
            host.Adapter.Drop("omnia.anpradapter.plates", "MeasurementCollection", Items(
                M("CAM-99", "Raw", S("VehicleId", "None", "UNKNOWN")),
                M("DET-21", "Raw", S("VehicleId", "None", "NOPLACE")),
                M("CAM-41", "TotalIntensity", S("VehicleId", "None", "NOTRAW")),
                M("CAM-41", "Raw", S("VehicleId", "None", "AB123CD"), S("Speed", "KiloMeterPerHour", 50), S("VehicleId", "None", "EF456GH"), S("VehicleId", "None", "GH789IJ"))));

            // Asking for two POSTs waits until both batches have arrived.
            var pushes = host.Received("POST", "platetags", 2);

            // Each CSV line holds the plate, the ISO UTC time and two coordinates, ending in a
            // newline.
            Assert.Equal(new[]
            {
                "AB123CD,2026-01-01T10:00:00Z,9.19,45.4642\nEF456GH,2026-01-01T10:00:00Z,9.19,45.4642\n",
                "GH789IJ,2026-01-01T10:00:00Z,9.19,45.4642\n",
            }, pushes.Select(Body));
            // The batches are sent with the text/csv content type.
            Assert.Contains("Content-Type: text/csv", pushes[0]);
        }

        /// <summary>A broker whose messages the test hands to the subscriber itself, so that a handler's exception reaches the test.</summary>
        private sealed class Broker : IMessageBroker
        {
            public string Name { get; set; }

            /// <summary>
            /// Set when the task subscribes, which the test uses as the sign that the task is
            /// listening.
            /// </summary>
            public bool Subscribed { get; private set; }

            public event EventHandler<MessageEventArgs> MessageReceived;

            public void Subscribe(IEnumerable<string> queues) => Subscribed = true;

            /// <summary>
            /// Reports every send as successful without sending anything.
            /// </summary>
            public bool Send(string topic, IMessage message) => true;

            /// <summary>
            /// Handlers run synchronously on the caller's thread, so an exception they throw
            /// reaches Raise's caller.
            /// </summary>
            public void Raise(IMessage message) => MessageReceived?.Invoke(this, new MessageEventArgs("queue", message));

            public void Dispose()
            {
            }
        }

        [Theory]
        [InlineData(typeof(AnprSenderTask), "ANPRSenderTask", "platetags")]
        [InlineData(typeof(StageTimingTask), "StageTimingTask", "events")]
        public void AMessageOfAnotherTypeIsIgnored(Type type, string task, string path)
        {
            using var host = Start(task, path);
            var broker = new Broker();
            // A second instance of the task is created from the host's services with this broker
            // supplied as the extra constructor argument, and it is disposed at the end of the
            // test.
            using var service = (HostedServiceBase)ActivatorUtilities.CreateInstance(host.Adapter.Host.Services, type, broker);
            // StartAsync is not awaited; the wait on Subscribed below is what ensures the handler
            // is attached.
            service.StartAsync(default);
            ServiceHost.Wait(() => broker.Subscribed);

            // A MeasurementMatrixCollection must be ignored without the handler throwing.
            Assert.Null(Record.Exception(() => broker.Raise(new MeasurementMatrixCollection())));
        }

        [Fact]
        public void DynamicInterStagePushesTheLastCycleOfControllersWithInterstageData()
        {
            using var host = Start("DynamicInterStageTask", "interstage");
            object Status(string asset, int phase, int second) => M(asset, "Status", S("Phase", "None", phase, T0.AddSeconds(second)));
            host.Adapter.Drop("omnia.scatsadapter.status", "MeasurementMatrixCollection", new object[0]);
            // CTRL-2 and CTRL-99 have only a 1, 2, 1 cycle, while CTRL-6001 runs 1, 2, 3, 1 over
            // 90 s.
            host.Adapter.Drop("omnia.scatsadapter.status", "MeasurementCollection", Items(
                Status("CTRL-2", 1, 0), Status("CTRL-2", 2, 30), Status("CTRL-2", 1, 60),
                Status("CTRL-99", 1, 0), Status("CTRL-99", 2, 30), Status("CTRL-99", 1, 60),
                Status("CTRL-6001", 1, 0), Status("CTRL-6001", 2, 30), Status("CTRL-6001", 3, 60), Status("CTRL-6001", 1, 90)));

            // Each tick pushes the last cycle again: two pushes mean a whole tick has passed.
            var pushes = host.Received("POST", "interstage", 2);

            // Only controller 6001 is pushed, with its cycle running from 0 s to 90 s.
            Assert.All(pushes, p => Assert.Contains("<controllerID>6001</controllerID><cycleTime>90</cycleTime>", p));
            // The green starts 25, 55 and 85 s lie five seconds before the phase changes at 30, 60
            // and 90 s.
            Assert.Contains("<signalizationObjectID>711</signalizationObjectID><greenStartTime>25</greenStartTime>", pushes[0]);
            Assert.Contains("<signalizationObjectID>712</signalizationObjectID><greenStartTime>55</greenStartTime>", pushes[0]);
            Assert.Contains("<signalizationObjectID>713</signalizationObjectID><greenStartTime>85</greenStartTime>", pushes[0]);
        }

        [Theory]
        [InlineData("1,2,3,1", 4, true)]
        [InlineData("1,2,3", 0, false)]
        [InlineData("1,2,3,2,1", 3, false)]
        public void DynamicInterStageTakesTheLastCleanCycleAndNeedsInterstageDataForEachChange(string phases, int length, bool filled)
        {
            // Statuses are spaced 30 s apart in the given phase order.
            var statuses = phases.Split(',').Select((p, i) => new ControllerCycle { Phase = int.Parse(p), StatusTime = T0.AddSeconds(30 * i) }).ToList();
            // Interstage rows exist only for changes 1→2, 2→3 and 3→1, each lasting 5 s.
            var interstages = new[] { (1, 2, 711), (2, 3, 712), (3, 1, 713) }
                .Select(x => new ControllerToPtvInterstageData { InterstageFrom = x.Item1, InterstageTo = x.Item2, SignalizationObjectID = x.Item3, InterstageDuration = 5 });
            var xml = new XmlDocument();
            xml.Load(Path.Combine(AdapterHost.AdapterFolder(), "Data/DynamicInterstage.xml"));

            // The statuses are sorted newest first before the last cycle is taken.
            var cycle = statuses.OrderByDescending(c => c.StatusTime).GetLastCycle();

            // "1,2,3,1" gives a cycle of four and "1,2,3" none, as the phase never returns to 1.
            // "1,2,3,2,1" gives three statuses but also changes 3→2 and 2→1, which have no rows,
            // so the document is not filled.
            Assert.Equal(length, cycle.Count);
            // The short circuit calls GetXmlDocumentToPush only when a cycle was found.
            Assert.Equal(filled, length > 0 && cycle.GetXmlDocumentToPush(6001, xml, interstages));
        }

        [Fact]
        public void StageTimingPushesTheGreenShareOfItsWindowWithARisingVersion()
        {
            // The 4 s interval matches the window that Soon computes.
            using var host = Start("StageTimingTask", "events", ("StageTimingTask:Timer:Interval", "00:00:04"));
            object Green(string asset, double value, DateTime time) => M(asset, "SignalGroup", S("GreenShare", "Percent", value, time));
            var soon = Soon();
            host.Adapter.Drop("omnia.scatsadapter.signalgroups", "MeasurementMatrixCollection", new object[0]);
            host.Adapter.Drop("omnia.scatsadapter.signalgroups", "MeasurementCollection", Items(
                Green("SG-1001-1", 45.5, soon), Green("SG-1002-1", 30, soon.AddHours(-1)), Green("SG-99", 10, soon)));
            host.Received("POST", "events");
            // Soon is computed again after the first push so the second sample falls in a later
            // window.
            soon = Soon();
            host.Adapter.Drop("omnia.scatsadapter.signalgroups", "MeasurementCollection", Items(Green("SG-1001-1", 20, soon)));

            // The sample before the window and the unknown signal group are never pushed.
            var pushes = host.Received("POST", "events", 2);

            Assert.Equal(2, pushes.Count);
            Assert.Contains("?publish=TRUE", pushes[0]);
            // 45.5 percent is pushed as the fraction 0.4550, and the first push of the signal
            // group carries version 1.
            Assert.Matches("id=\"SIGGroup_7001_71\" version=\"1\">.*<controllerID>7001</controllerID><signalGroupID>71</signalGroupID><greenShare>0.4550</greenShare>", pushes[0]);
            // The next push of the same id raises the version to 2.
            Assert.Matches("id=\"SIGGroup_7001_71\" version=\"2\">.*<greenShare>0.2000</greenShare>", pushes[1]);
        }

        [Fact]
        public void ALookupFileThatFailsToReloadKeepsTheTablesLoadedBefore()
        {
            // The lookup tables are copied to a temporary folder so the test can overwrite them
            // without touching the shipped files.
            var data = Directory.CreateTempSubdirectory("lookups").FullName;
            var files = new[] { "PtvControllers", "PtvSignalGroups", "ControllerToInterstage" }.Select(name => Path.Combine(data, name + ".json")).ToArray();
            files.ToList().ForEach(file => File.Copy(Path.Combine(AdapterHost.AdapterFolder(), "Data", Path.GetFileName(file)), file));
            using var host = Start("StageTimingTask", "events", ("StageTimingTask:Timer:Interval", "00:00:04"),
                ("DynamicInterStageTask:Enabled", "true"), ("DynamicInterStageTask:Timer:Interval", "00:00:01"), ("DynamicInterStageTask:Timer:OffSet", "00:00:00"),
                ("PtvScatsConverter:PtvControllerLookUpTablePath", files[0]), ("PtvScatsConverter:PtvSignalGroupLookUpTablePath", files[1]),
                ("PtvScatsConverter:ControllerToInterstageLookUpTablePath", files[2]));
            host.Respond("POST", "interstage", "OK");
            object Green(DateTime time) => M("SG-1001-1", "SignalGroup", S("GreenShare", "Percent", 45.5, time));
            host.Adapter.Drop("omnia.scatsadapter.status", "MeasurementCollection", Items(new[] { 1, 2, 3, 1 }.Select((phase, i) => M("CTRL-6001", "Status", S("Phase", "None", phase, T0.AddSeconds(30 * i)))).ToArray()));
            host.Adapter.Drop("omnia.scatsadapter.signalgroups", "MeasurementCollection", Items(Green(Soon())));
            host.Received("POST", "events");
            // Number of interstage pushes before the files are broken, used as the baseline below.
            var interstage = host.Received("POST", "interstage").Count;

            // Every lookup file is overwritten with JSON that cannot be parsed.
            files.ToList().ForEach(file => File.WriteAllText(file, "[ {"));
            // Gives the reload a moment to see the changed files before the next drop.
            Thread.Sleep(500);
            host.Adapter.Drop("omnia.scatsadapter.signalgroups", "MeasurementCollection", Items(Green(Soon())));

            // A second green-share push still happens, resolved through the tables loaded before.
            Assert.Equal(2, host.Received("POST", "events", 2).Count);
            // Interstage pushes keep coming, at least two more after the files were broken.
            Assert.True(host.Received("POST", "interstage", interstage + 2).Count >= interstage + 2);
            Directory.Delete(data, true);
        }

        [Fact]
        public void TrafficStatePushesArcsAsStreetsAndDetectorsByTheirPtvCode()
        {
            // A fresh temporary folder gets a file-name pattern with a {0} placeholder, so every
            // logged request lands in it.
            var log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "state-{0}.xml");
            using var host = Start("TrafficStateTask", "measurements", ("TrafficStateTask:LogRequestFile", log));
            // Samples are dated a minute ahead to fall inside the task's accepted window.
            var time = DateTime.UtcNow.AddMinutes(1);
            host.Adapter.Drop("omnia.trafficstate", "MeasurementCollection", Items(
                M("ARC-99", "TrafficState", S("Speed", "Kmh", 50, time)), M("ARC-31", "TrafficState", S("Speed", "Kmh", 42.5, time))));
            // The detector arrives through a MeasurementMatrixCollection.
            host.Adapter.Drop("omnia.trafficstate", "MeasurementMatrixCollection", new[]
            {
                new { Type = "TrafficState", AssociatedAssets = new[] { "TD-21" }, MeasurementTimes = new[] { T0 }, Samples = new[] { new[] { S("Speed", "Kmh", 37, time) } } },
            });

            var pushes = host.Received("POST", "measurements", 2);

            // The street model, told apart by its provider, must hold exactly one traffic element.
            var street = Assert.Single(pushes, p => p.Contains("provider=\"QMIC\""));
            Assert.Single(Regex.Matches(street, "<trafficElement "));
            // The arc is located by its strt and fsnd pair.
            Assert.Matches("<LocationUsed type=\"Street\" />(.|\n)*<trafficElement xsi:type=\"StreetTraffic\" [^>]* sped=\"42.5\" accu=\"90\" strt=\"1234\" fsnd=\"55\"", street);
            var detector = Assert.Single(pushes, p => p.Contains("provider=\"SCATS\""));
            // The detector is located by its PTV code 5021.
            Assert.Matches("<LocationUsed type=\"Detector\" />(.|\n)*<trafficElement xsi:type=\"DetectorTraffic\" [^>]* sped=\"37\" accu=\"90\" code=\"5021\"", detector);
            // Both models of a tick carry the same publication time.
            Assert.Equal(Regex.Match(street, "publicationTime=\"[^\"]+\"").Value, Regex.Match(detector, "publicationTime=\"[^\"]+\"").Value);
            // All logged files are read and joined, then the folder is deleted before the checks.
            var logged = string.Concat(Directory.GetFiles(Path.GetDirectoryName(log)).Select(File.ReadAllText));
            Directory.Delete(Path.GetDirectoryName(log), true);
            Assert.Contains("strt=\"1234\"", logged);
            Assert.Contains("code=\"5021\"", logged);
        }

        [Fact]
        public void TrafficStateKeepsOnlyTrafficStateSamplesOfTheAcceptedTypesSourcesAndWindow()
        {
            using var host = Start("TrafficStateTask", "measurements");
            var time = DateTime.UtcNow.AddMinutes(1);
            // Only 41 (Kmh, Measurement) and 44 (BalanceOutputTime) pass. 42 is dropped for its
            // unit, 43 for its Human origin, 45 for lying an hour early, and 46 for its
            // TotalIntensity measurement type.
            host.Adapter.Drop("omnia.trafficstate", "MeasurementCollection", Items(
                M("ARC-31", "TrafficState",
                    S("Speed", "Kmh", 41, time),
                    S("Speed", "KiloMeterPerHour", 42, time),
                    S("Speed", "Kmh", 43, time, "Human"),
                    S("Speed", "Kmh", 44, time, "BalanceOutputTime"),
                    S("Speed", "Kmh", 45, time.AddHours(-1))),
                M("ARC-31", "TotalIntensity", S("Speed", "Kmh", 46, time))));

            // The kept samples share one push.
            var push = Assert.Single(host.Received("POST", "measurements"));

            // The pushed speeds are sorted because their order is not checked.
            Assert.Equal(new[] { "41", "44" }, Regex.Matches(push, "sped=\"(\\d+)\"").Select(m => m.Groups[1].Value).OrderBy(v => v));
        }
    }
}
