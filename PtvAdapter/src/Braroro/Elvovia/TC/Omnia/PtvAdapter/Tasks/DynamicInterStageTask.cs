/*
 * Collects phase status measurements from broker queues and, on a timer, turns each controller's
 * latest complete signal cycle into an interstage XML document that is pushed to PTV.
 * ProcessMessage runs on broker events and appends a ControllerCycle entry per matching
 * measurement to a per-controller list. OnTimerElapsed reads and trims those same lists, so both
 * paths share controllerCycleData under one lock. Each list grows until a cycle is found or its
 * entries fall outside the configured age window behind the newest status of that cycle.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    /// <summary>
    ///     Reads and prepares dynamic interstage data, calls PTV API endpoint and checks results
    /// </summary>
    internal sealed class DynamicInterStageTask : HostedServiceBase
    {
        private readonly IMessageBroker messageBroker;
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IPtvScatsConverter ptvScatsConverter;
        private readonly IXmlModelRepository xmlRepository;
        private readonly IStatusMap statusMap;
        private readonly IDynamicInterStageConfig config;
        /// <summary>
        /// Keyed by the Id that statusMap returns for a measurement's asset; the
        /// ConcurrentDictionary protects only the key set, so reading or changing the inner lists
        /// relies on locking the dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<ControllerCycle>> controllerCycleData = new();

        public DynamicInterStageTask(
            IPtvOptimaApiClient ptvClient,
            IMessageBroker messageBroker,
            IStatusMap statusMap,
            IPtvScatsConverter ptvScatsConverter,
            IXmlModelRepository xmlRepository,
            IDynamicInterStageConfig config)
        {
            // Every dependency is required; a null one fails construction with
            // ArgumentNullException.
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.messageBroker = messageBroker ?? throw new ArgumentNullException(nameof(messageBroker));
            this.ptvScatsConverter = ptvScatsConverter ?? throw new ArgumentNullException(nameof(ptvScatsConverter));
            this.xmlRepository = xmlRepository ?? throw new ArgumentNullException(nameof(xmlRepository));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <summary>
        /// Returns at once: the work runs later in the broker event handler and the timer callback.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            messageBroker.Name = GetType().Name;
            // The handler is attached before subscribing so that messages delivered right after
            // Subscribe reach ProcessMessage; the "as" cast turns any other message type into
            // null, which ProcessMessage ignores.
            messageBroker.MessageReceived += (_, e) => ProcessMessage(e.Message as MeasurementCollection);

            messageBroker.Subscribe(config.Queues);

            // The timer starts after the subscription, and its callback can run while a message is
            // processed, which is why both sides lock controllerCycleData.
            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null message or a null Items collection adds nothing.
        /// </summary>
        private void ProcessMessage(MeasurementCollection? message)
        {
            var items = message?.Items;

            if (items == null)
            {
                return;
            }

            // Only status measurements carrying a phase sample for a known asset are kept;
            // anything else could not be mapped to a controller Id. The lists are changed under
            // the same lock the timer reads and trims them under.
            lock (controllerCycleData)
                items.Where(m =>
                    m.Type == MeasurementType.Status &&
                    m.Samples != null &&
                    m.Samples.Any(s => s.Type.Type == SampleType.Phase) &&
                    statusMap.Asset.Exists(m.AssociatedAsset)
                ).ForEachItem(m =>
                    controllerCycleData.GetOrAdd(statusMap.Asset.Get(m.AssociatedAsset).Id, key => new List<ControllerCycle>()).Add(
                        new ControllerCycle
                        {
                            Phase = m.GetSampleValue<int>(SampleType.Phase),
                            StatusTime = m.GetSampleTime(),
                            CycleLen = m.GetSampleValue<int>(SampleType.Cycle)
                        }
                    )
                );
        }

        protected override void OnTimerElapsed(object? state)
        {
            // The lock covers the whole pass, including the XML build and the PTV push, so
            // ProcessMessage waits until every controller has been handled.
            lock (controllerCycleData)
            foreach (var item in controllerCycleData)
            {
                // Statuses are sorted newest first so GetLastCycle can walk back from the latest
                // stage; an empty result means no complete cycle yet and the data is kept for the
                // next tick.
                var lastCycle = item.Value.OrderByDescending(c => c.StatusTime).GetLastCycle();

                // Nothing is trimmed on this path, so a controller's list keeps growing until a
                // complete cycle appears.
                if (!lastCycle.Any())
                {
                    Logger.Trace($"Current incomplete cycle: {item.Value.ToString(", ")}");
                    continue;
                }

                // Controllers without interstage mapping keep their statuses, trimmed as below.
                var controllerData = ptvScatsConverter.GetInterstageData<ControllerToPtvInterstageData>(item.Key);

                if (controllerData == null)
                {
                    Logger.Info($"Skipp Controller {item.Key}. Not found");
                    // Example: if the newest status in the found cycle is at t and
                    // TotalMinutesToCleanOldData is 15, statuses older than t minus 15 minutes are
                    // dropped.
                    item.Value.RemoveAll(d => d.StatusTime < lastCycle.Max(c => c.StatusTime).AddMinutes(-config.TotalMinutesToCleanOldData));
                    continue;
                }
                else
                {
                    Logger.Debug($"Controller {item.Key}. Cycle found: {item.Value.ToString(", ")}");
                }

                // A fresh template is loaded for each controller, so the document filled by
                // GetXmlDocumentToPush never carries values from another controller.
                var xmlDocumentToPush = xmlRepository.Load(XmlModel.DynamicInterstage);
                if (lastCycle.GetXmlDocumentToPush(item.Key, xmlDocumentToPush, controllerData))
                {
                    if (config.WriteXMLPushFiles)
                        xmlRepository.Save(item.Key, xmlDocumentToPush);

                    // The push result is only logged; the trimming below runs whether or not the
                    // push happened.
                    var pushPerformed = ptvClient.PushInterstageData(xmlDocumentToPush.OuterXml);
                    Logger.Info($"Controller {item.Key}. Pushing interstage data to PTV: {(pushPerformed ? "Push performed" : "No push performed")}");

                    // Statuses older than the earliest status of the found cycle are removed,
                    // while the cycle's own statuses stay in the list.
                    var minStatusTime = lastCycle.Select(d => d.StatusTime).Min();
                    var removedCount = item.Value.RemoveAll(d => d.StatusTime < minStatusTime);
                    Logger.Debug($"Controller {item.Key}. {removedCount} stage data removed from list of controller {item} due to a cycle found");
                }
                else
                {
                    Logger.Warn($"Skipp Controller {item.Key}. SignalizationObjectID and Interstage duration not found in JSON mapping file");
                }

                // This age-based trim runs both after a push and after the mapping warning,
                // anchored to the newest status of the found cycle.
                var maxStatusTime = lastCycle.Select(d => d.StatusTime).Max();
                item.Value.RemoveAll(d => d.StatusTime < maxStatusTime.AddMinutes(-config.TotalMinutesToCleanOldData));
            }
        }
    }
}
