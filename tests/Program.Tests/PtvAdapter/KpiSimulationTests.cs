using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests.PtvAdapter
{
    /// <summary>Helpers of the KPI simulation tests: the stand-in answers from its shipped response files.</summary>
    internal static class KpiSimulationSetup
    {
        public const string Payload = "<Orca2Model xmlns=\"http://briveren.com/orca2/1\"><payloadPublication xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" "
            + "xsi:type=\"ScenarioManagement\"><scenario description=\"{0}\"><kpiIDs><kpiId>1</kpiId><kpiId>2</kpiId></kpiIDs></scenario></payloadPublication></Orca2Model>";

        /// <summary>Forecasts of the base simulation 600 and the scenario simulation 601.</summary>
        public const string Forecasts = "<forecasts>"
            + "  <forecastData simulationId=\"600\" base=\"true\">"
            + "    <trafficElement strt=\"1234\" fsnd=\"55\" startTime=\"2026-01-10T10:00:00Z\" endTime=\"2026-01-10T10:05:00Z\" sped=\"40\" oflw=\"300\" ouca=\"1800\" />"
            + "  </forecastData>"
            + "  <forecastData simulationId=\"601\" base=\"false\">"
            + "    <trafficElement strt=\"5678\" fsnd=\"60\" startTime=\"2026-01-10T10:00:00Z\" endTime=\"2026-01-10T10:05:00Z\" sped=\"25\" oflw=\"450\" ouca=\"1800\" />"
            + "  </forecastData>"
            + "</forecasts>";

        /// <summary>A host whose stand-in has the shipped responses and whose database holds the given tables.</summary>
        public static AdapterHost Host(params (string Table, object Rows)[] tables)
        {
            var host = new AdapterHost().WithShippedResponses();
            // Set after the shipped copy, so this forecasts answer replaces any shipped one.
            host.Respond("GET", "forecasts", Forecasts);
            // Runs inside Start, once the database folder setting is known. Each table becomes
            // Table.json, holding its rows serialized as one JSON array, which is the form Rows
            // and Table read back.
            host.BeforeStart = adapter =>
            {
                Directory.CreateDirectory(adapter.Configuration["Database:Folder"]);
                foreach (var (table, rows) in tables)
                {
                    File.WriteAllText(Path.Combine(adapter.Configuration["Database:Folder"], table + ".json"), JsonConvert.SerializeObject(rows));
                }
            };
            return host;
        }

        public static AdapterHost StartKpiTask(this AdapterHost host, params string[] providers)
            => host.Start(new[] { ("KpiSimulationTask:Enabled", "true") }
                .Concat(providers.Select((p, i) => ($"KpiSimulationTask:SituationProvidersEndpoints:{i}", host.StandInUrl + p))).ToArray());

        public static async Task<(HttpStatusCode Status, string Body)> Send(this AdapterHost host, string path, object body = null)
        {
            // A null body means GET. Any other body means POST: a string is sent as it is, so ""
            // posts an empty body, and anything else is serialized to JSON.
            using var response = body == null
                ? await host.Http.GetAsync(host.Url(path))
                : await host.Http.PostAsync(host.Url(path), new StringContent(body as string ?? JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
            return (response.StatusCode, await response.Content.ReadAsStringAsync());
        }

        /// <summary>The rows of a database table once <paramref name="until"/> holds for them (or the timeout ends).</summary>
        public static List<JToken> Table(this AdapterHost host, string table, Func<List<JToken>, bool> until)
        {
            // Waits for until, then reads again; if the timeout ends first, the rows still come
            // back and the caller's assertions judge them.
            ServiceHost.Wait(() => until(host.Rows(".", table + ".json")));
            return host.Rows(".", table + ".json");
        }

        public static object Request(params object[] simulations) => new { SimulationGroupDescription = "Evening peak", Simulations = simulations };

        public static object Strategy(int strategyId, int actionSetId = 1) => new { StrategyId = strategyId, ActionSetId = actionSetId, ServiceLevelId = 1 };
    }

    /// <summary>The KpiSimulationController routes that only call PTV Optima (and the KPI database).</summary>
    public class KpiSimulationRouteTests : IClassFixture<KpiSimulationRouteTests.Fixture>
    {
        private readonly AdapterHost host;

        public KpiSimulationRouteTests(Fixture fixture) => host = fixture.Host;

        public sealed class Fixture : IDisposable
        {
            /// <summary>
            /// Started once for all route tests, with strategy 1 mapped to ms-1 and no task
            /// enabled. Because the host is shared, each route is hit by only one test, so
            /// Assert.Single on received requests holds in any test order.
            /// </summary>
            public AdapterHost Host { get; } = KpiSimulationSetup.Host(("Kpi.StrategyMicrosim", new[] { new { StrategyId = 1, MicrosimulationId = "ms-1" } })).Start();

            public void Dispose() => Host.Dispose();
        }

        [Fact]
        public async Task ForceTreEngineSimForcesTheEngine()
        {
            // The empty string makes Send POST an empty body.
            Assert.Equal((HttpStatusCode.OK, "{\"result\":true}"), await host.Send("api/forceTreEngineSim", ""));
            Assert.Contains("forced=true", Assert.Single(host.Received("POST", "treengine/force")));
        }

        [Fact]
        public async Task GetSubnetworksListsPtvSubnetworks()
        {
            var (_, body) = await host.Send("api/getSubnetworks");
            Assert.Equal(new[] { 10, 20 }, JArray.Parse(body).Select(s => (int)s["subnetId"]));
        }

        [Fact]
        public async Task GetMicroSimulationGroupsListsPtvGroups()
        {
            var (_, body) = await host.Send("api/getMicroSimulationGroups");
            Assert.Equal(new[] { "ms-1", "ms-2" }, JArray.Parse(body).Select(g => (string)g["microSimulations"][0]["microSimulationId"]));
        }

        [Fact]
        public async Task GetMicroSimulationResultReadsOneOrNone()
        {
            var (_, body) = await host.Send("api/getMicroSimulationResult?simulationGuid=ms-1");
            Assert.Equal(35.5, (double)JObject.Parse(body)["kpis"]["delayAvgAvg"]);
            // An unknown simulation id gets 204 with an empty body.
            Assert.Equal((HttpStatusCode.NoContent, ""), await host.Send("api/getMicroSimulationResult?simulationGuid=unknown"));
        }

        [Fact]
        public async Task RequestMicroSimulationPostsTheCommand()
        {
            var (status, body) = await host.Send("api/requestMicroSimulation", new
            {
                subnetId = 10, description = "Centre",
                microSimulations = new[] { new { description = "a", simulationPeriod = 900 }, new { description = "b", simulationPeriod = 1800 } },
            });

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("ms-1", (string)JObject.Parse(body)["microSimulations"][0]["microSimulationId"]);
            var sent = Assert.Single(host.Received("POST", "optimissim/simulations"));
            Assert.Contains("\"subnetId\":10", sent);
            Assert.Contains("\"simulationPeriod\":1800", sent);
        }

        [Fact]
        public async Task GetSimulationPackageDownloadsTheZip()
        {
            using var response = await host.Http.GetAsync(host.Url("api/getSimulationPackage?simulationGuid=ms-1"));

            Assert.Equal("microSimulation_ms-1.zip", response.Content.Headers.ContentDisposition.FileName);
            Assert.Equal(File.ReadAllBytes(Path.Combine(host.StandInData, "responses/GET/optimissim/simulation/ms-1/vissim-data")), await response.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task GetLastMicroSimulationResultsMapsFinishedOnesAndAddsTheOtherSubnetworks()
        {
            var (_, body) = await host.Send("api/getLastMicroSimulationResults");
            var results = JArray.Parse(body);

            Assert.Equal(new[] { 10, 20 }, results.Select(r => (int)r["subnetId"]));
            // Subnetwork 10 maps the result of ms-1, with delayAvgMax coming back as -1.
            // Subnetwork 20 is added with a null microSimulationId.
            Assert.Equal(("ms-1", 35.5, -1.0), ((string)results[0]["microSimulationId"], (double)results[0]["delayAvgAvg"], (double)results[0]["delayAvgMax"]));
            // Compared in UTC, so the check does not depend on the machine's time zone.
            Assert.Equal(new DateTime(2026, 1, 10, 10, 15, 0), results[0]["lastUpdate"].ToObject<DateTime>().ToUniversalTime());
            Assert.Equal(JTokenType.Null, results[1]["microSimulationId"].Type);
        }

        [Fact]
        public async Task GetStrategyMicroSimulationResultReadsTheStrategysMicrosimulation()
        {
            var (_, body) = await host.Send("api/getStrategyMicroSimulationResult?strategyId=1");
            Assert.Equal("ms-1", (string)JObject.Parse(body)["microSimulationId"]);
            // Strategy 7 has no row in the fixture's Kpi.StrategyMicrosim table, and the route
            // answers 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await host.Send("api/getStrategyMicroSimulationResult?strategyId=7")).Status);
        }
    }

    /// <summary>POST api/requestKpiSimulation and the KpiSimulationTask behind it.</summary>
    public class KpiSimulationTests
    {
        /// <summary>
        /// Strategy 1 stores a scenario payload in its JsonParameters, while strategy 2 stores only
        /// an area, so the theory below covers both sources.
        /// </summary>
        private static readonly object StrategyInfo = new[]
        {
            new { StrategyId = 1, ActionSetId = 1, ServiceLevelId = 1, JsonParameters = JsonConvert.SerializeObject(new { PtvOptimaPayload = string.Format(KpiSimulationSetup.Payload, "Stored") }) },
            new { StrategyId = 2, ActionSetId = 1, ServiceLevelId = 1, JsonParameters = "{\"Area\": \"Port\"}" },
        };

        [Fact]
        public async Task RequestKpiSimulationRunsTheGroupAndStoresItsResults()
        {
            using var host = KpiSimulationSetup.Host().StartKpiTask();

            Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("api/requestKpiSimulation", "")).Status);
            // Two simulations: one with an inline payload and strategy 1, and one naming strategy
            // 2. The reply must list base simulation 600 first, with no strategy, then 601.
            var (status, body) = await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(
                new { StrategyId = 1, ScenarioPayload = string.Format(KpiSimulationSetup.Payload, "Inline") }, KpiSimulationSetup.Strategy(2)));

            Assert.Equal(HttpStatusCode.OK, status);
            var reply = JArray.Parse(body);
            Assert.Equal(new[] { (true, 600, (int?)null), (false, 601, 1) }, reply.Select(r => ((bool)r["isBase"], (int)r["simulationId"], (int?)r["strategyId"])));
            // Waits for both posts to optimissim/simulations; only one scenario is pushed, the
            // inline one.
            Assert.Equal(2, host.Received("POST", "optimissim/simulations", 2).Count);
            Assert.Contains("description=\"Inline\"", Assert.Single(host.Received("POST", "scenario")));
            Assert.Equal(new[] { "ms-1", "ms-1" }, host.Table("Kpi.StrategyMicrosim", t => t.Count == 2).Select(r => (string)r["MicrosimulationId"]));

            // Ready with a ready date: the group was simulated and its forecasts stored.
            var simulations = host.Table("Kpi.Simulation", t => t.Count == 2 && t.All(r => (string)r["Status"] == "Ready" && r["SimulationReadyDate"] != null));
            Assert.All(simulations, r => Assert.Equal(("Ready", true), ((string)r["Status"], r["SimulationReadyDate"] != null)));
            Assert.StartsWith("Evening peak (", (string)Assert.Single(host.Table("Kpi.SimulationGroup", t => t.Count == 1))["Description"]);
            Assert.Equal(4, host.Table("Kpi.KpiMeasurement", t => t.Count == 4).Count);
            // The Mistic day files must hold rows of both simulations in Forecasts, 600 and 601.
            var mistic = Directory.GetFiles(Path.Combine(host.Adapter.Configuration["Database:Folder"], "Mistic"), "DAY_*_D_SIM_ARC_15.json")
                .SelectMany(f => JArray.Parse(File.ReadAllText(f)));
            Assert.Equal(new[] { 600, 601 }, mistic.Select(r => (int)r["Id_Simulation"]).Distinct().OrderBy(i => i));
        }

        [Theory]
        [InlineData(1, "description=\"Stored\"")]
        [InlineData(2, "<streetID>1234</streetID>")]
        public async Task ThePayloadComesFromTheStrategyInfoOrElseFromTheSituationProviders(int strategyId, string pushed)
        {
            // Sets a process-wide default UI culture for threads that have not set their own, so
            // the adapter runs under it. It is reset in finally, so later tests start without it.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("it-IT");
            try
            {
                using var host = KpiSimulationSetup.Host(("Kpi.StrategyInfo", StrategyInfo)).StartKpiTask("situationprovider");

                Assert.Equal(HttpStatusCode.OK, (await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(KpiSimulationSetup.Strategy(strategyId)))).Status);
                Assert.Contains(pushed, Assert.Single(host.Received("POST", "scenario")));
                // A timeout of 0 reads only what is already there, since the scenario push was
                // awaited above. Only strategy 2, which has no stored payload, must send its
                // JsonParameters, serialized compactly, to the provider.
                Assert.Equal(strategyId == 2, host.Received("POST", "situationprovider", 1, 0).Any(r => r.EndsWith("{\"Area\":\"Port\"}")));
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }

        [Fact]
        public async Task AFailingSituationProviderIsLeftOut()
        {
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("it-IT");
            try
            {
                // Three endpoints with the middle one failing; the working provider is listed
                // twice.
                using var host = KpiSimulationSetup.Host(("Kpi.StrategyInfo", StrategyInfo)).StartKpiTask("situationprovider", "failing", "situationprovider");
                // Set after Start but before the request, so the failing endpoint answers 503 when
                // it is called.
                host.Respond("POST", "failing", "down", 503);

                Assert.Equal(HttpStatusCode.OK, (await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(KpiSimulationSetup.Strategy(2)))).Status);
                var scenario = Assert.Single(host.Received("POST", "scenario"));
                // Split gives one piece more than there are occurrences, so exactly 4 streetID
                // elements must come from the two working calls.
                Assert.Equal(4, scenario.Split("<streetID>").Length - 1);
                // The failing endpoint was still called once.
                Assert.Single(host.Received("POST", "failing"));
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }

        [Fact]
        public async Task KpiResultsNotThereYetAreAskedForAgain()
        {
            using var host = KpiSimulationSetup.Host();
            // The shipped results for group 500 are kept in memory and deleted before Start, so
            // the task first finds no answer there.
            var results = Path.Combine(host.StandInData, "responses/POST/kpi/results/group/500");
            var shipped = File.ReadAllText(results);
            File.Delete(results);
            host.StartKpiTask();

            Assert.Equal(HttpStatusCode.OK, (await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(new { ScenarioPayload = string.Format(KpiSimulationSetup.Payload, "Inline") }))).Status);
            Assert.NotEmpty(host.Received("POST", "kpi/results/group/500"));
            // Putting the answer back must still lead to the 4 measurements below, which shows
            // that the results were asked for again.
            host.Respond("POST", "kpi/results/group/500", shipped);

            Assert.Equal(4, host.Table("Kpi.KpiMeasurement", t => t.Count == 4).Count);
        }

        [Fact]
        public async Task AFailureOfTheBackgroundWorkMarksTheSimulationsError()
        {
            using var host = KpiSimulationSetup.Host().StartKpiTask();
            // Replaces the shipped treengine answer with one reporting group 500 as Ready. With
            // this answer, both simulations must end in Error.
            host.Respond("GET", "treengine", "<trcEngine><Message>Ready</Message><simg idno=\"500\" /></trcEngine>");

            Assert.Equal(HttpStatusCode.OK, (await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(new { ScenarioPayload = string.Format(KpiSimulationSetup.Payload, "Inline") }))).Status);
            Assert.All(host.Table("Kpi.Simulation", t => t.Count == 2 && t.All(r => (string)r["Status"] == "Error")), r => Assert.Equal("Error", (string)r["Status"]));
        }

        [Fact]
        public async Task ForecastsWaitUntilTheGroupIsSimulated()
        {
            using var host = KpiSimulationSetup.Host().StartKpiTask();
            // Status 0 for group 500: the group is polled, but forecasts are not asked for within
            // a second, and no simulation gets a ready date.
            host.Respond("GET", "datex-interface/simulation/group/500", "<simulationGroup idno=\"500\" status=\"0\" />");

            Assert.Equal(HttpStatusCode.OK, (await host.Send("api/requestKpiSimulation", KpiSimulationSetup.Request(new { ScenarioPayload = string.Format(KpiSimulationSetup.Payload, "Inline") }))).Status);
            Assert.Single(host.Received("GET", "datex-interface/simulation/group/500"));
            Assert.Empty(host.Received("GET", "forecasts", 1, 1000));
            Assert.All(host.Table("Kpi.Simulation", t => t.Count == 2), r => Assert.Null(r.Value<DateTime?>("SimulationReadyDate")));
        }
    }
}
