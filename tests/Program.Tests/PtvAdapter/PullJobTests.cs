/*
 * Each test starts an adapter host whose stub server answers with the shipped PTV Optima
 * responses, enables one pull task through configuration pairs, and then checks three things: the
 * requests the stub received, the messages the adapter sent to its queues, and the files written
 * under the stub's data folder. Host builds the stub. Start adds the pairs that enable a task, run
 * it at start and put its log files in that folder. Samples flattens a sent message into "asset
 * type value" strings so whole messages compare as arrays. Failure paths are forced by putting a
 * plain file where a queue or database folder would be. Converter and element tests call the types
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.PtvAdapter
{
    /// <summary>
    /// The jobs that read PTV Optima and publish (Login, Harmonized, MidTermForecasts, ShortTermForecasts), against the
    /// stand-in answering with the response files shipped in stubs/PtvOptimaStandIn/data/responses.
    /// </summary>
    public class PullJobTests
    {
        /// <summary>
        /// Expected flattened samples of the shipped harmonized response, in the order they are
        /// sent.
        /// </summary>
        private static readonly string[] HarmonizedSamples = { "ARC-31 Speed 13.46", "ARC-31 Volume 720.0", "ARC-31 SpatialVolume 18.5" };

        /// <summary>A stand-in with the shipped responses; the adapter is started by the test.</summary>
        private static AdapterHost Host() => new AdapterHost().WithShippedResponses();

        /// <summary>Starts the task at once, its log files in the stand-in's temporary folder.</summary>
        private static AdapterHost Start(AdapterHost host, string task, params (string, string)[] settings)
            => host.Start(new[]
            {
                ($"{task}:Enabled", "true"), ($"{task}:Timer:RunAtStart", "true"), ($"{task}:LogResponseFile", Path.Combine(host.StandInData, "log.xml")),
                ("HarmonizedTask:LogResponseTimesFile", Path.Combine(host.StandInData, "times.txt")),
            }.Concat(settings).ToArray());

        /// <summary>"asset type value" of each sample of a sent MeasurementCollection.</summary>
        private static string[] Samples(JObject message)
            => message["Message"]["Items"].SelectMany(m => m["Samples"].Select(s => $"{m["AssociatedAsset"]} {s["Type"]["Type"]} {s["Value"].ToString(Newtonsoft.Json.Formatting.None)}")).ToArray();

        /// <summary>
        /// The login POST must come before any harmonized GET for the session to appear, so the
        /// harmonized timer is kept from running at start and ticks a second later.
        /// </summary>
        [Fact]
        public void LoginTaskPostsTheCredentialsAndLaterRequestsCarryTheSession()
        {
            using var host = Host();
            // The RunAtStart pair is passed after the one Start adds, turning the immediate run
            // off for this test only.
            Start(host, "HarmonizedTask", ("HarmonizedTask:Timer:RunAtStart", "false"), ("HarmonizedTask:Timer:Interval", "00:00:01"), ("LoginTask:Enabled", "true"));

            // Assert.Single also checks that exactly one login POST has arrived by this point, and
            // the body carries the form-encoded credentials.
            Assert.Contains("username=adapter&password=adapter", Assert.Single(host.Received("POST", "login")));
            // ServiceHost.Wait repeats the check until a harmonized GET carries the session handed
            // out by the login, or the wait gives up and the assertion fails.
            Assert.True(ServiceHost.Wait(() => host.Received("GET", "harmonized").Any(r => r.Contains("&session=session-1"))));
        }

        [Fact]
        public void HarmonizedTaskSendsTheMappedSamplesOfItsIntervalAndLogsTheResponse()
        {
            using var host = Host();
            var times = Path.Combine(host.StandInData, "times.txt");
            Start(host, "HarmonizedTask");

            // Exactly one message reaches the harmonized queue, holding the three mapped samples
            // in order.
            Assert.Equal(HarmonizedSamples, Samples(Assert.Single(host.Adapter.Sent("omnia.ptvadapter.harmonized"))));
            // The query is unescaped first so the times read as text; the two groups capture the
            // startTime and endTime values.
            var query = Regex.Match(Uri.UnescapeDataString(host.Received("GET", "harmonized")[0]), "startTime=(.*)&endTime=(.*)&");
            // The asked interval must span exactly four minutes, end minus start.
            Assert.Equal(TimeSpan.FromMinutes(4), DateTime.Parse(query.Groups[2].Value) - DateTime.Parse(query.Groups[1].Value));
            // The response-times file is written after the send, so the check is polled; its line
            // carries the response's publication and creation times.
            Assert.True(ServiceHost.Wait(() => File.Exists(times) && File.ReadAllText(times).Contains(",publicationTime=2026-01-01 10:05:00,creationTime=2026/01/01 10:04:30")));
            // The raw response is logged, recognised by its measuredData element.
            Assert.Contains("measuredData", File.ReadAllText(Path.Combine(host.StandInData, "log.xml")));
        }

        [Fact]
        public void MidTermForecastsTaskSendsEachChunkOnceTheStatusHasAnError()
        {
            using var host = Host();
            // From any hour the rest of the day and two more are 2940 to 4320 minutes: two chunks of 2160.
            Start(host, "MidTermForecastsTask", ("MidTermForecastsTask:DailyMinutesToRun", "0"), ("MidTermForecastsTask:MinutesToAskPerRequest", "2160"));

            // Asking for two messages waits for them; the count check then confirms no third chunk
            // was sent by that time.
            var sent = host.Adapter.Sent("omnia.ptvadapter.midterm", 2);
            Assert.Equal(2, sent.Count);
            // The stub answers every chunk with the same response, so both messages carry
            // identical samples.
            Assert.All(sent, m => Assert.Equal(new[] { "ARC-31 Speed 36.0", "ARC-31 TrafficFlow 450.0", "ARC-31 TravelTime 25.0" }, Samples(m)));
            // Each of the two forecast GETs asks for the midterm simulation type.
            Assert.All(host.Received("GET", "forecasts", 2), r => Assert.Contains("simulationtype=midterm", r));
        }

        [Fact]
        public void ShortTermForecastsTaskSendsEachStepAndStoresTheOriginals()
        {
            using var host = Host();
            // The KPI timer gets a one-day interval so only the forecast steps run during the
            // test.
            Start(host, "ShortTermForecastsTask", ("ShortTermForecastsTask:RequestTaskShortTermForecasts", "2"), ("ShortTermForecastsTask:TimerWriteKpi:Interval", "1.00:00:00"));

            // Every sample but the "time" one, with the flow rate (oflw / ouca) and the travel time (length 250 m at 36 km/h).
            var samples = new[] { "ARC-31 SpeedKmH 36.0", "ARC-31 VehicleCount 450.0", "ARC-31 LaneCapacity 1800.0", "ARC-31 FlowRate 0.25", "ARC-31 TravelTime 25.0" };
            // The flow rate is 450 / 1800 = 0.25, and 36 km/h is 10 m/s, so 250 m takes 25 s; the
            // same five samples go to the assigned queue and to the plain one.
            Assert.Equal(samples, Samples(Assert.Single(host.Adapter.Sent("omnia.ptvadapter.shortterm.assigned"))));
            Assert.Equal(samples, Samples(Assert.Single(host.Adapter.Sent("omnia.ptvadapter.shortterm"))));
            // The originals are stored after sending, so the test polls until the daily 15-minute
            // arc table holds two rows.
            Assert.True(ServiceHost.Wait(() => host.Rows("Mistic", "DAY_*_D_SIM_ARC_15.json").Count == 2));
            // Every stored row has arc 31, simulation 42, speed 36 and travel time 25.
            Assert.All(host.Rows("Mistic", "*.json"), r => Assert.Equal("31 42 36 25", $"{r["Id_Arc"]} {r["Id_Simulation"]} {(double)r["Speed"]} {(double)r["Travel_Time"]}"));
            // The simulation's KPI row is polled until it shows external id 42 marked Completed.
            Assert.True(ServiceHost.Wait(() => host.Rows(".", "Kpi.Simulation.json").Any(r => (int)r["ExternalId"] == 42 && (string)r["Status"] == "Completed")));
        }

        [Fact]
        public void ShortTermForecastsTaskWritesTheKpiResultsOfTheBaseSimulation()
        {
            using var host = Host();
            // host.Start is called directly, so no log files are set and only the KPI timer runs
            // at start, without the usual wait before asking for KPIs.
            host.Start(("ShortTermForecastsTask:Enabled", "true"), ("ShortTermForecastsTask:Timer:Interval", "1.00:00:00"),
                ("ShortTermForecastsTask:TimerWriteKpi:RunAtStart", "true"), ("ShortTermForecastsTask:MillisecondsToWaitToAskKPI", "0"));

            Assert.True(ServiceHost.Wait(() => host.Rows(".", "Kpi.KpiMeasurement.json").Count == 2));
            // Values are formatted with the invariant culture so 12.5 prints with a dot on any
            // machine.
            Assert.Equal(new[] { "42 7 12.5", "42 8 30" }, host.Rows(".", "Kpi.KpiMeasurement.json").Select(r => $"{r["SimulationId"]} {r["ExternalId"]} {((double)r["Value"]).ToString(CultureInfo.InvariantCulture)}"));
            // The single KPI request asks for the base simulation only.
            Assert.Contains("\"onlyBase\":true", Assert.Single(host.Received("POST", "kpi/results/provider/2")));
        }

        [Theory]
        [InlineData("strt=\"1234\" fsnd=\"55\" startTime=\"2026-01-01T10:00:00Z\" endTime=\"2026-01-01T10:05:00Z\" accu=\"90.5\" fore=\"900\"", "1234 55 2026-01-01T10:00:00.0000000Z 300 90 900")]
        [InlineData("fsnd=\"1\" strt=\"9\" startTime=\"2026-01-01T12:00:00+02:00\" endTime=\"2026-01-01T12:15:00+02:00\"", "9 1 2026-01-01T10:00:00.0000000Z 900  0")]
        public void TrafficElementReadsItsAttributes(string attributes, string expected)
        {
            var document = new XmlDocument();
            // The attributes are wrapped in an rlin element with a speed added, as in a forecast
            // response.
            document.LoadXml($"<rlin {attributes} sped=\"36\" />");
            var element = new TrafficElement(document.DocumentElement);

            // First row: 10:00 to 10:05 gives a period of 300 s, and accuracy 90.5 is read as 90.
            // Second row: the attributes come in another order, so they are read by name; the
            // +02:00 times come back as 10:00 UTC with a 900 s period, a blank accuracy and
            // forecast 0 when those attributes are absent.
            Assert.Equal(expected, $"{element.Strt} {element.Fsnd} {element.Start:O} {element.Period} {element.Accuracy} {element.Forecast}");
        }

        [Theory]
        [InlineData("HarmonizedTask", "harmonized", "ARC-31 Speed 13.46|ARC-31 Volume 720.0|ARC-31 SpatialVolume 18.5")]
        [InlineData("MidTermForecastsTask", "midterm", "ARC-31 Speed 36.0|ARC-31 TrafficFlow 450.0|ARC-31 TravelTime 25.0")]
        public void AFailedSendIsKeptAndResentToTheRecoveryQueue(string task, string queue, string samples)
        {
            // The MidTermForecasts pairs apply to the midterm row: 4320 minutes per request covers
            // the whole 2940 to 4320 minute span in one chunk, so one message is expected.
            using var host = Host();
            // A file where the queue's folder would be makes the send fail.
            var blocked = Path.Combine(host.StandInData, "blocked");
            // An empty file is created at the path given as the queue folder.
            File.WriteAllText(blocked, "");
            Start(host, task, ($"{task}:QueueRealTime", blocked), ("MeasurementSender:TimerRecovery:Interval", "00:00:01"),
                ("MidTermForecastsTask:DailyMinutesToRun", "0"), ("MidTermForecastsTask:MinutesToAskPerRequest", "4320"));

            // The failed message is kept and, on a recovery tick a second later, sent once to the
            // queue name with ".recovery" appended.
            Assert.Equal(samples.Split('|'), Samples(Assert.Single(host.Adapter.Sent($"omnia.ptvadapter.{queue}.recovery"))));
        }

        [Fact]
        public void ShortTermForecastsTaskResendsTheOriginalsItCannotStoreToTheRecoveryQueue()
        {
            using var host = Host();
            // A file where the Mistic database's folder would be makes the bulk copy fail.
            host.BeforeStart = adapter => File.WriteAllText(Path.Combine(Directory.CreateDirectory(adapter.Configuration["Database:Folder"]).FullName, "Mistic"), "");
            Start(host, "ShortTermForecastsTask", ("ShortTermForecastsTask:RequestTaskShortTermForecasts", "1"), ("ShortTermForecastsTask:TimerWriteKpi:Interval", "1.00:00:00"),
                ("MeasurementSender:TimerRecovery:Interval", "00:00:01"));

            var message = Assert.Single(host.Adapter.Sent("omnia.ptvadapter.shortterm.recovery"));
            // The recovered originals also hold the Time sample, which the normal sends leave out;
            // they are sorted because their order differs from the sent one.
            Assert.Equal(new[] { "ARC-31 FlowRate 0.25", "ARC-31 LaneCapacity 1800.0", "ARC-31 SpeedKmH 36.0", "ARC-31 Time 25.0", "ARC-31 TravelTime 25.0", "ARC-31 VehicleCount 450.0" },
                Samples(message).OrderBy(s => s));
            // Every recovered sample keeps its origin type and the step index and simulation id as
            // parameters.
            Assert.All(message["Message"]["Items"].SelectMany(m => m["Samples"]), s => Assert.Equal("PtvShortTermBase StepIndex=0 SimulationId=42",
                $"{s["Origin"]["Type"]} {string.Join(" ", s["Parameters"].Select(p => $"{p["Key"]}={p["Value"]}"))}"));
        }

        [Theory]
        [InlineData("log", "log_0")]
        [InlineData("logs.xml/log.xml", "logs.xml/log_0.xml")]
        public void ShortTermForecastsTaskSavesEachStepsResponseBesideItsLogFile(string file, string stepFile)
        {
            using var host = Host();
            // A folder whose name has a dot checks that only the file name's extension is split;
            // "log" has none, so it gets a bare "_0" suffix.
            Directory.CreateDirectory(Path.Combine(host.StandInData, "logs.xml"));
            Start(host, "ShortTermForecastsTask", ("ShortTermForecastsTask:LogResponseFile", Path.Combine(host.StandInData, file)), ("ShortTermForecastsTask:RequestTaskShortTermForecasts", "1"),
                ("ShortTermForecastsTask:TimerWriteKpi:Interval", "1.00:00:00"));

            // Waiting for the assigned message ensures the step has run before its saved response
            // is read.
            Assert.Single(host.Adapter.Sent("omnia.ptvadapter.shortterm.assigned"));
            Assert.Contains("forecastData", File.ReadAllText(Path.Combine(host.StandInData, stepFile)));
        }

        [Theory]
        [InlineData(601, "ARC-33 601")]
        [InlineData(null, "ARC-31 ")]
        public void TheShortTermConverterReadsOnlyTheForecastDataOfTheSimulationAskedFor(int? simulationId, string expected)
        {
            using var host = Host();
            // The adapter is started without tasks only to reach its services.
            host.Start();
            var document = new XmlDocument();
            // The base run, a scenario, and a scenario known by its description only.
            document.LoadXml("<d2LogicalModel>"
                + "<forecastData base=\"true\" simulationId=\"600\"><rlin strt=\"1234\" fsnd=\"55\" startTime=\"2026-01-01T10:00:00Z\" endTime=\"2026-01-01T10:05:00Z\" sped=\"36\" /></forecastData>"
                + "<forecastData base=\"false\" simulationId=\"601\"><rlin strt=\"5678\" fsnd=\"60\" startTime=\"2026-01-01T10:00:00Z\" endTime=\"2026-01-01T10:05:00Z\" sped=\"36\" /></forecastData>"
                + "<forecastData description=\"Simulation with created scenarioId 7\"><rlin strt=\"1234\" fsnd=\"56\" startTime=\"2026-01-01T10:00:00Z\" endTime=\"2026-01-01T10:05:00Z\" sped=\"36\" /></forecastData>"
                + "</d2LogicalModel>");

            // Arguments are the document, step index 0, the step's start time and the simulation
            // asked for.
            var samples = host.Adapter.Host.Services.GetRequiredService<IShortTermForecastSampleConverter>().GetDataAndConvert(document, 0, new DateTime(2026, 1, 1, 10, 0, 0, DateTimeKind.Utc), simulationId);

            // Distinct folds the samples of one element into one pair: 601 yields only the
            // scenario's ARC-33 samples, and null yields only ARC-31 with no simulation id.
            Assert.Equal(new[] { expected }, samples.Select(s => $"{s.AssociatedAsset} {s.SimulationId}").Distinct());
        }

        [Fact]
        public void A401LogsInAgainAndRetriesOnceWithTheNewSession()
        {
            using var host = Host();
            // Every harmonized GET is answered 401 with an empty body.
            host.Respond("GET", "harmonized", "", 401);
            Start(host, "HarmonizedTask", ("HarmonizedTask:Timer:Interval", "00:00:01"));

            // The third GET is the next tick's: the first tick is over.
            host.Received("GET", "harmonized", 3);
            // The received requests are sorted by file name and the first four are kept; each line
            // joins method, path and the session parameter. A request with no session gives an
            // empty match, as for the login POST.
            var requests = Directory.GetFiles(Path.Combine(host.StandInData, "received"), "*.txt").OrderBy(f => f).Take(4)
                .Select(f => File.ReadAllLines(f)).Select(l => $"{l[0]} {l[1]} {Regex.Match(l[2], "session=[^&]*")}");
            // One login sits between the first GET and its retry, and the retry and the next tick
            // both carry session-1.
            Assert.Equal(new[]
            {
                "Method: GET Path: /harmonized session=", "Method: POST Path: /login ",
                "Method: GET Path: /harmonized session=session-1", "Method: GET Path: /harmonized session=session-1",
            }, requests);
        }
    }
}
