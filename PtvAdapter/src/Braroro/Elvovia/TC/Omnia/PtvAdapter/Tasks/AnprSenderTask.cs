/*
 * Collects license plate readings from measurement messages and forwards them to the PTV client in
 * batches. Messages arriving on the configured queues become LicensePlateSample records. Each
 * record carries its asset's uid and WGS84 position from the status map and is added to the
 * repository. On every timer tick the repository is extracted and its contents are pushed as CSV
 * text, at most MaxPlatesToSend lines per push. ExecuteAsync must run first, since it wires up the
 * broker and starts the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.SpatialReference;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class AnprSenderTask : HostedServiceBase
    {
        private readonly IMessageBroker messageBroker;
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IStatusMap statusMap;
        private readonly IRepository<LicensePlateSample> repository;
        private readonly IGeographyPointSerializer geographyPointSerializer;
        private readonly IAnprSenderConfig config;

        public AnprSenderTask(IPtvOptimaApiClient ptvClient, IStatusMap statusMap, IMessageBroker messageBroker,
            IGeographyPointSerializer geographyPointSerializer, IRepository<LicensePlateSample> repository, IAnprSenderConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.messageBroker = messageBroker ?? throw new ArgumentNullException(nameof(messageBroker));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
            this.geographyPointSerializer = geographyPointSerializer ?? throw new ArgumentNullException(nameof(geographyPointSerializer));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <summary>
        /// Wires up the broker and the timer, then returns a completed task at once; the real work
        /// runs later in the message handler and the timer callback.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            {
                // Configure the message broker
                messageBroker.Name = GetType().Name;
                // A message that is not a MeasurementCollection reaches ProcessMessage as null,
                // and that call then adds an empty array.
                messageBroker.MessageReceived += (_, e) => ProcessMessage(e.Message as MeasurementCollection);

                // The handler is attached before subscribing, so messages delivered once the
                // queues are subscribed already have a receiver.
                messageBroker.Subscribe(config.Queues);
            }

            // Configure the timer
            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected void ProcessMessage(MeasurementCollection message)
        {
            // Keeps raw measurements with at least one VehicleId sample and pairs each with its
            // asset and position, then makes one record per VehicleId sample. A null message or
            // null Items collapses the whole chain to null, so an empty array is added instead.
            repository.AddRange(message
                ?.Items?.Where(x => x.Type == MeasurementType.Raw &&
                                   x.Samples != null &&
                                   x.Samples.Any(s => s.Type.Type == SampleType.VehicleId))
                .Select(m => (AssetInfo: GetAsset(m.AssociatedAsset), Samples: m.Samples.Where(s => s.Type.Type == SampleType.VehicleId)))
                .Where(x =>
                {
                    (Asset a, IGeographyPoint l) = x.AssetInfo;
                    // GetAsset returns both parts null when the asset is missing or has no
                    // geometry bytes, which drops the measurement here.
                    return (a != null || l != null) && x.Samples.Any();
                })
                .SelectMany(m => m.Samples.Select(s => new LicensePlateSample
                {
                    AssetGuid = m.AssetInfo.Item1.Uid,
                    WGS84Latitude = m.AssetInfo.Item2.Latitude,
                    WGS84Longitude = m.AssetInfo.Item2.Longitude,
                    TimeStamp = s.SampleTime,
                    Tag = s.Value.ToString()
                }))
                .ToArray() ?? Array.Empty<LicensePlateSample>());
        }

        protected override void OnTimerElapsed(object state)
        {
            // The extracted samples are sent in slices: with 250 samples and MaxPlatesToSend of
            // 100, the loop pushes 100, then 100, then 50 lines. The list only shrinks when
            // MaxPlatesToSend is positive.
            var licensePlateSamples = repository.Extract();

            while (licensePlateSamples.Any())
            {
                var toLog = new StringBuilder();
                var csvDocument = new StringBuilder();

                licensePlateSamples
                    .Take(config.MaxPlatesToSend)
                    .ForEachItem(lp =>
                    {
                        // Each sample becomes one CSV line, and the log copy appends the asset
                        // GUID to the same line.
                        csvDocument.AppendLine(lp.GetCsvDocument());
                        toLog.AppendLine($"{lp.GetCsvDocument()} (Asset GUID: {lp.AssetGuid})");
                    });

                // The next step skips this batch whether or not a push was performed, so samples
                // are not retried.
                var pushPerformed = ptvClient.PushPlateTags(csvDocument.ToString());
                Logger.Info($"Pushing plates: {(pushPerformed ? "Push performed" : "No push performed")}{Environment.NewLine}{toLog}");

                // Update with remaining tags
                licensePlateSamples = licensePlateSamples
                    .Skip(config.MaxPlatesToSend)
                    .ToArray();
            }
        }

        /// <summary>
        /// Looks up the asset by uid and decodes its WKB geometry into a point. It returns (null,
        /// null) with a warning when the asset or its geometry bytes are absent.
        /// </summary>
        private (Asset, IGeographyPoint) GetAsset(string uid)
        {
            var a = statusMap.Asset.Get(uid);

            if (a == null)
            {
                Logger.Warn($"Cannot retrieve from statusMap Asset {uid}");
                return (null, null);
            }

            if (a.Geometry == null || a.Geometry.WKB == null)
            {
                Logger.Warn($"Cannot retrieve latitude or longitude of Asset {uid}");
                return (null, null);
            }

            var l = geographyPointSerializer.Deserialize(a.Geometry.WKB);

            return (a, l);
        }
    }
}
