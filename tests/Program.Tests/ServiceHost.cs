/*
 * Runs a service in-process for tests: the constructor points its broker, database and status-map
 * settings into a fresh temporary folder, optionally writes the status map there, and builds the
 * host, which Start then starts. Drop and Sent reach the broker through plain files, one folder
 * per queue or topic, polled by Wait. Dispose stops the host and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json.Linq;

namespace Program.Tests
{
    /// <summary>
    /// A service started through its own dependency factory, with its broker, database and status map in a
    /// temporary folder.
    /// </summary>
    public sealed class ServiceHost : IDisposable
    {
        public ServiceHost(DependencyFactoryBase factory, Dictionary<string, string> settings, object statusMap = null)
        {
            Folder = Directory.CreateTempSubdirectory("service-test").FullName;
            // These keys overwrite whatever the caller passed, and the caller's dictionary itself
            // is changed.
            settings["MessageBroker:Folder"] = BrokerFolder;
            settings["Database:Folder"] = Path.Combine(Folder, "database");
            settings["StatusMap:File"] = Path.Combine(Folder, "statusmap.json");
            if (statusMap != null)
            {
                // Serialized through JObject so any object, anonymous ones included, becomes the
                // JSON at StatusMap:File.
                File.WriteAllText(settings["StatusMap:File"], JObject.FromObject(statusMap).ToString());
            }

            Factory = factory;
            Configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
            // The host is only built here; nothing runs until Start.
            Host = ServiceProgram.CreateHost(factory, Configuration, new[] { "--contentRoot", Folder });
        }

        public string Folder { get; }

        public string BrokerFolder => Path.Combine(Folder, "broker");

        public DependencyFactoryBase Factory { get; }

        public IConfiguration Configuration { get; }

        public IHost Host { get; }

        public ServiceHost Start()
        {
            Host.StartAsync().GetAwaiter().GetResult();
            return this;
        }

        /// <summary>Drops a message file into a queue folder, as a producer would.</summary>
        public void Drop(string queue, string type, object message)
        {
            var directory = Directory.CreateDirectory(Path.Combine(BrokerFolder, queue)).FullName;
            var envelope = new JObject { ["Type"] = type, ["Message"] = JToken.FromObject(message) };
            var name = Path.Combine(directory, Guid.NewGuid().ToString("N"));
            // Written as .tmp first and then renamed, so a reader looking for *.json never sees a
            // half-written file.
            File.WriteAllText(name + ".tmp", envelope.ToString());
            File.Move(name + ".tmp", name + ".json");
        }

        /// <summary>The messages sent to a topic, waiting until at least <paramref name="count"/> are there.</summary>
        public List<JObject> Sent(string topic, int count = 1, int timeoutMs = 10000)
        {
            var directory = Path.Combine(BrokerFolder, topic);
            List<JObject> Read() => Directory.Exists(directory)
                ? Directory.GetFiles(directory, "*.json").OrderBy(f => f).Select(f => JObject.Parse(File.ReadAllText(f))).ToList()
                : new List<JObject>();
            // Wait's false on timeout is ignored, so the files present are returned even if there
            // are fewer than count.
            Wait(() => Read().Count >= count, timeoutMs);
            return Read();
        }

        public static bool Wait(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            // The condition is checked before any sleep, so one already true returns at once;
            // otherwise it is polled every 50 ms until the deadline.
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }

                Thread.Sleep(50);
            }

            return true;
        }

        public void Dispose()
        {
            // Stop is given at most 30 seconds, and the host is disposed whether or not it
            // finished.
            Task.Run(() => Host.StopAsync()).Wait(TimeSpan.FromSeconds(30));
            Host.Dispose();
            try
            {
                // If files are still held open the delete throws IOException, which is ignored and
                // leaves the folder behind.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
