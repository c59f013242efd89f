using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using Adapter = Braroro.Elvovia.TC.Omnia.PtvAdapter;

namespace Program.Tests.PtvAdapter
{
    /// <summary>
    /// The PTV Optima stand-in on a free port and PtvAdapter started through its own DependencyFactory against it,
    /// with the adapter's own settings and data files; every task is off unless the test turns it on.
    /// </summary>
    public sealed class AdapterHost : IDisposable
    {
        /// <summary>
        /// Start sets Enabled to false for each of these task sections; a test turns a task on by
        /// passing that setting to Start.
        /// </summary>
        private static readonly string[] Tasks =
        {
            "ANPRSenderTask", "DynamicInterStageTask", "HarmonizedTask", "KpiSimulationTask", "LoginTask", "MidTermForecastsTask",
            "ShortTermForecastsTask", "StageTimingTask", "TrafficEventsTask", "TrafficStateTask",
        };

        private readonly WebApplication standIn;
        private ServiceHost adapter;

        public AdapterHost()
        {
            StandInData = Directory.CreateTempSubdirectory("standin").FullName;
            var port = FreePort();
            standIn = PtvOptimaStandIn.Program.Create(new[] { "--StandIn:Port", port.ToString(), "--StandIn:Data", StandInData });
            // Started synchronously, so it is listening before any adapter is pointed at it.
            standIn.StartAsync().GetAwaiter().GetResult();
            StandInUrl = $"http://127.0.0.1:{port}/";
            // A POST to login is answered from the start; a test can replace the answer with
            // Respond.
            Respond("POST", "login", "session-1");
        }

        /// <summary>
        /// The compiler fills file with this source file's path, so callers pass no argument. Three
        /// levels up from tests/Program.Tests/PtvAdapter, then into PtvAdapter, gives the adapter
        /// project folder.
        /// </summary>
        public static string AdapterFolder([CallerFilePath] string file = "")
            => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../../PtvAdapter"));

        public string StandInData { get; }

        public string StandInUrl { get; }

        public int Port { get; private set; }

        public ServiceHost Adapter => adapter;

        public HttpClient Http { get; } = new HttpClient();

        /// <summary>Gives the stand-in the answer to a request; a status other than 200 goes in a ".status" file.</summary>
        public void Respond(string method, string path, string body, int status = 200)
        {
            // Slashes in path become nested folders: POST with kpi/results/group/500 gives
            // responses/POST/kpi/results/group/500.
            var file = Path.Combine(StandInData, "responses", method, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, body);
            if (status != 200)
            {
                File.WriteAllText(file + ".status", status.ToString());
            }
        }

        /// <summary>The requests the stand-in received whose method and path match, oldest first.</summary>
        public List<string> Received(string method, string path, int count = 1, int timeoutMs = 10000)
        {
            // Matching uses the end of the file name: POST with kpi/results/group/500 matches any
            // name ending in -POST-kpi_results_group_500.txt.
            var name = $"-{method}-{path.Replace('/', '_')}.txt";
            var folder = Path.Combine(StandInData, "received");
            List<string> Read() => Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.txt").Where(f => f.EndsWith(name)).OrderBy(f => f).Select(File.ReadAllText).ToList()
                : new List<string>();
            // Reads once more after the wait, so the list may hold fewer or more than count;
            // callers check the length themselves.
            ServiceHost.Wait(() => Read().Count >= count, timeoutMs);
            return Read();
        }

        /// <summary>Gives the stand-in the sample responses shipped in stubs/PtvOptimaStandIn/data/responses.</summary>
        public AdapterHost WithShippedResponses()
        {
            var shipped = Path.Combine(AdapterFolder(), "../stubs/PtvOptimaStandIn/data/responses");
            // Copies keep their relative paths and overwrite files already there, so earlier
            // answers at the same paths are replaced.
            foreach (var file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(StandInData, "responses", Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }

            return this;
        }

        /// <summary>The rows of the database stand-in's tables in a folder of it whose files match the pattern.</summary>
        public List<JToken> Rows(string folder, string pattern)
        {
            // Needs a started adapter, because the folder comes from its configuration. Each
            // matching file holds a JSON array, and the items of all of them are flattened into
            // one list.
            var directory = Path.Combine(Adapter.Configuration["Database:Folder"], folder);
            return Directory.Exists(directory)
                ? Directory.GetFiles(directory, pattern).SelectMany(f => JArray.Parse(File.ReadAllText(f))).ToList()
                : new List<JToken>();
        }

        /// <summary>Starts the adapter with its settings, the given ones over them.</summary>
        public AdapterHost Start(params (string Key, string Value)[] settings)
        {
            var folder = AdapterFolder();
            var configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(folder, "appsettings.json")).Build();
            // Flattens the JSON into colon-joined keys; section entries have null values and are
            // dropped.
            var values = configuration.AsEnumerable().Where(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value);
            foreach (var key in values.Keys.ToList())
            {
                // Relative Data/ paths are made absolute against the adapter folder, so they
                // resolve whatever the test's working directory is.
                if (values[key].StartsWith("Data/"))
                {
                    values[key] = Path.Combine(folder, values[key]);
                }
            }

            foreach (var task in Tasks)
            {
                values[$"{task}:Enabled"] = "false";
            }

            Port = FreePort();
            values["RestServer:Port"] = Port.ToString();
            values["PtvOptimaRest:BaseAddress"] = StandInUrl;
            values["SQLite:File"] = Path.Combine(StandInData, "adapter.db");
            // The test's settings go last, so they override everything above, including the
            // disabled tasks.
            foreach (var (key, value) in settings)
            {
                values[key] = value;
            }

            // Read before the host is built, because the copy below goes to whatever path the
            // host's own configuration holds. The indexer throws if the setting is missing.
            var statusMap = values["StatusMap:File"];
            adapter = new ServiceHost(new Adapter.DependencyFactory(), values);
            if (!settings.Any(s => s.Key == "StatusMap:File"))
            {
                File.Copy(statusMap, adapter.Configuration["StatusMap:File"]);
            }

            // Runs after construction and before Start, so any files it seeds are in place before
            // a task runs.
            BeforeStart?.Invoke(adapter);
            adapter.Start();
            return this;
        }

        public string Url(string path) => $"http://127.0.0.1:{Port}/{path}";

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            adapter?.Dispose();
            standIn.StopAsync().GetAwaiter().GetResult();
            Http.Dispose();
            // An IOException from the delete is swallowed, which leaves the folder behind.
            try
            {
                Directory.Delete(StandInData, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Runs on the adapter's host just before it starts, e.g. to seed its database folder.</summary>
        public Action<ServiceHost> BeforeStart { get; set; }
    }
}
