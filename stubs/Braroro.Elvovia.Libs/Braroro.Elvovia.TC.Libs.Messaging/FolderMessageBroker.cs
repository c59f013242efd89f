// Stand-in for the platform's message broker: a folder per topic, a JSON file per message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serializer = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

namespace Braroro.Elvovia.TC.Libs.Messaging
{
    /// <summary>
    /// Broker over the folder of the "MessageBroker:Folder" setting. <see cref="Send"/> writes
    /// <c>{"Type": "&lt;message type name&gt;", "Message": {...}}</c> to a new file in <c>&lt;folder&gt;/&lt;topic&gt;/</c>;
    /// <see cref="Subscribe"/> watches <c>&lt;folder&gt;/&lt;queue&gt;/</c>, raises <see cref="MessageReceived"/> for each
    /// new file and moves it to <c>done/</c> beside it (<c>failed/</c> when it cannot be read).
    /// </summary>
    public sealed class FolderMessageBroker : IMessageBroker
    {
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(200);
        private readonly string folder;
        private readonly List<string> queues = new List<string>();
        private Timer poller;

        public FolderMessageBroker(IConfiguration configuration)
        {
            folder = configuration["MessageBroker:Folder"] ?? "broker";
        }

        public string Name { get; set; }

        public event EventHandler<MessageEventArgs> MessageReceived;

        public bool Send(string topic, IMessage message)
        {
            try
            {
                var directory = Directory.CreateDirectory(Path.Combine(folder, topic)).FullName;
                var envelope = new JObject
                {
                    ["Type"] = message.GetType().Name,
                    ["Message"] = JToken.FromObject(message, Newtonsoft.Json.JsonSerializer.Create(Serializer.Settings)),
                };
                var name = $"{DateTime.UtcNow:yyyyMMddHHmmssfff}_{Guid.NewGuid():N}";
                var temp = Path.Combine(directory, name + ".tmp");
                File.WriteAllText(temp, envelope.ToString(Formatting.Indented));
                File.Move(temp, Path.Combine(directory, name + ".json"));
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error($"Sending to {topic} failed.", ex);
                return false;
            }
        }

        public void Subscribe(IEnumerable<string> queues)
        {
            lock (this.queues)
            {
                foreach (var queue in queues ?? Enumerable.Empty<string>())
                {
                    Directory.CreateDirectory(Path.Combine(folder, queue));
                    this.queues.Add(queue);
                    Logger.Info($"{Name} subscribed to {Path.Combine(folder, queue)}");
                }

                poller ??= new Timer(_ => Poll(), null, TimeSpan.Zero, Timeout.InfiniteTimeSpan);
            }
        }

        private void Poll()
        {
            string[] current;
            lock (queues)
            {
                current = queues.ToArray();
            }

            foreach (var queue in current)
            {
                var directory = Path.Combine(folder, queue);
                foreach (var file in Directory.Exists(directory) ? Directory.GetFiles(directory, "*.json").OrderBy(f => f) : Enumerable.Empty<string>())
                {
                    Receive(queue, file);
                }
            }

            lock (queues)
            {
                poller?.Change(PollInterval, Timeout.InfiniteTimeSpan);
            }
        }

        private void Receive(string queue, string file)
        {
            IMessage message;
            try
            {
                message = ReadMessage(File.ReadAllText(file));
            }
            catch (Exception ex)
            {
                Logger.Error($"Message file {file} cannot be read.", ex);
                MoveTo(file, "failed");
                return;
            }

            MoveTo(file, "done");
            try
            {
                MessageReceived?.Invoke(this, new MessageEventArgs(queue, message));
            }
            catch (Exception ex)
            {
                Logger.Error($"Handling message {file} failed.", ex);
            }
        }

        private static IMessage ReadMessage(string text)
        {
            var envelope = JObject.Parse(text);
            var typeName = (string)envelope["Type"];
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == typeof(IMessage).Assembly
                    || a.GetReferencedAssemblies().Any(r => r.Name == typeof(IMessage).Assembly.GetName().Name))
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == typeName || t.FullName == typeName))
                ?? throw new InvalidDataException($"Unknown message type '{typeName}'.");
            return (IMessage)envelope["Message"].ToObject(type, Newtonsoft.Json.JsonSerializer.Create(Serializer.Settings));
        }

        private static void MoveTo(string file, string subFolder)
        {
            var target = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(file), subFolder)).FullName;
            File.Move(file, Path.Combine(target, Path.GetFileName(file)), true);
        }

        public void Dispose()
        {
            lock (queues)
            {
                poller?.Dispose();
                poller = null;
            }
        }
    }
}
