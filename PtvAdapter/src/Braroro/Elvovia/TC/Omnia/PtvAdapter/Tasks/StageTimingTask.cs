/*
 * Caches green-share samples from signal-group measurement messages and, on each timer tick,
 * pushes the samples in a recent time window to PTV as XML. ExecuteAsync subscribes to the broker
 * and starts the timer. ProcessMessage and OnTimerElapsed share the concurrent measurementsToStore
 * dictionary, which holds at most one sample per asset. For each selected sample, GetPtvInfo
 * resolves the PTV controller and signal group and a version record, and GetGreenPercentageXml
 * fills an XML template from them. A successful push increments and stores that version, so each
 * push for a controller and signal group pair carries a higher version than the last.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

using Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Libs.MemoryStorage;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using System.Runtime.CompilerServices;

using Clock = Braroro.Elvovia.TC.Libs.Abstractions.Clock;
using MeasurementCollection = Braroro.Elvovia.TC.Libs.DataModels.MeasurementCollection;
using GreenPercentageSample = Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel.GreenPercentageSample;
using Braroro.Elvovia.TC.Libs.Abstractions.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal sealed class StageTimingTask : HostedServiceBase
    {
        private readonly IMessageBroker messageBroker;
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IPtvScatsConverter ptvScatsConverter;
        private readonly IXmlModelRepository xmlRepository;
        private readonly IStatusMap statusMap;
        private readonly IRepository<GreenShareVersion> repository;
        private readonly IStageTimingConfig config;
        /// <summary>
        /// Keyed by the sample's associated asset, so each asset holds only its most recent sample.
        /// It is written from the broker callback and read and pruned from the timer callback,
        /// hence the concurrent type.
        /// </summary>
        private ConcurrentDictionary<string, GreenPercentageSample> measurementsToStore = new ConcurrentDictionary<string, GreenPercentageSample>();

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException.
        /// </summary>
        public StageTimingTask(IPtvOptimaApiClient ptvClient, IMessageBroker messageBroker, IStatusMap statusMap, IPtvScatsConverter ptvScatsConverter, IXmlModelRepository xmlRepository, IRepository<GreenShareVersion> repository,IStageTimingConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.messageBroker = messageBroker ?? throw new ArgumentNullException(nameof(messageBroker));
            this.ptvScatsConverter = ptvScatsConverter ?? throw new ArgumentNullException(nameof(ptvScatsConverter));
            this.xmlRepository = xmlRepository ?? throw new ArgumentNullException(nameof(xmlRepository));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            this.messageBroker.Name = GetType().Name;
            // The `as` cast turns any message that is not a MeasurementCollection into null, which
            // ProcessMessage ignores. The handler is attached before subscribing, so messages
            // delivered as soon as the subscription starts are handled.
            this.messageBroker.MessageReceived += (sender, e) => this.ProcessMessage(e.Message as MeasurementCollection);
            this.messageBroker.Subscribe(this.config.Queues);

            this.StartTimer(this.config.Timer);

            // Returns at once: all further work runs in the message handler and the timer
            // callback.
            return Task.CompletedTask;
        } 

        protected override void OnTimerElapsed(object state)
        {
            // The window ends offset milliseconds before now and spans one interval. For example,
            // with a 5000 offset and a 60000 interval at 10:00:05, max is 10:00:00 and min is
            // 09:59:00.
            var maxSampleTime = Clock.Now.SubtractMilliseconds(this.config.Timer.GetOffSet());
            var minSampleTime = maxSampleTime.SubtractMilliseconds(this.config.Timer.GetInterval());

            // The lower bound is exclusive and the upper bound inclusive, so consecutive ticks
            // with the same interval never select the same sample time twice.
            var samplesToSend = this.measurementsToStore.Values.Where(x => x.SampleTime > minSampleTime && x.SampleTime <= maxSampleTime).ToList();

            // Returning here also skips the removal below, so older samples stay cached until a
            // tick finds a non-empty window.
            if (samplesToSend.Count == 0)
            {
                Logger.Info($"No measurements found on cache. Verify time {minSampleTime} and {maxSampleTime}");
                return;
            }

            Logger.Info($"Get {samplesToSend.Count} measurements from cache. Verify time {minSampleTime} and {maxSampleTime}. Sending Samples...");

            // Counts only samples whose push PTV accepted. Samples that failed lookup, XML
            // building or the push are not counted.
            int totalSentSamples = this.SendSamples(samplesToSend);

            Logger.Info($"Send {totalSentSamples} samples. Deleting from cache");

            // Samples at or before maxSampleTime are dropped whether or not they were sent or the
            // push succeeded, so a failed push is not retried on a later tick. Samples newer than
            // the window stay for the next tick. They are removed in place, each only while it is
            // still the asset's sample, so a message arriving meanwhile is kept.
            this.measurementsToStore.Where(pair => pair.Value.SampleTime <= maxSampleTime).ForEachItem(pair => this.measurementsToStore.TryRemove(pair));
        }


        private void ProcessMessage(MeasurementCollection message)
        {
            // Only green-share samples of signal-group measurements are kept; a null message,
            // items or sample lists yield no samples rather than an exception.
            var newSamples = message?.Items
                ?.Where(m => m.Type == MeasurementType.SignalGroup && m.Samples != null)
                .SelectMany(m => m.Samples.Where(s => s.Type.Type == SampleType.GreenShare)
                    .Select(s => new GreenPercentageSample { AssociatedAsset = m.AssociatedAsset, SampleTime = s.SampleTime, Type = s.Type.Type, Value = s.Value.GetBytes() }));

            // newSamples is a lazy query: it is null when the message or its Items are null. Any()
            // and the foreach below each enumerate it again.
            if (newSamples is null || !newSamples.Any())
            {
                Logger.Debug("No valid green percentage measures received");
                return;
            }

            foreach (var sample in newSamples)
            {
                // The last sample received for an asset wins, even if its SampleTime is older than
                // the cached one.
                this.measurementsToStore.AddOrUpdate(sample.AssociatedAsset, sample, (key, value) => sample);
            }
        }

        /// <summary>
        /// Pushes one XML document per sample, in sequence. A sample whose lookup or XML building
        /// fails is skipped without a push; the helpers log the reason.
        /// </summary>
        private int SendSamples(IEnumerable<GreenPercentageSample> samples)
        {
            int totalUpdated = 0;
            foreach (var sample in samples)
            {
                if (this.GetPtvInfo(sample, out var info, out var message) && this.GetGreenPercentageXml(sample, info, out var xml))
                {
                    Logger.Debug($"{message}. Sending green percentage samples");
                    Logger.Trace($"{message}. Sending: {xml}");

                    var response = this.ptvClient.PushGreenPercentageSamples(xml);

                    if (response)
                    {
                        totalUpdated++;
                        // The version is persisted only after PTV accepts the push. After a
                        // failure the stored version is unchanged, so the next push for the pair
                        // reuses it.
                        info.Version += 1;
                        this.repository.Update(info);
                        Logger.Debug($"PTV response is ok. Updated Version. {info}");
                    }
                    else
                    {
                        Logger.Warn($"Push green percentage samples fails. Version not updated");
                    }
 
                }
            }

            return totalUpdated;
        }

        /// <summary>
        /// Walks from the sample's asset to its signal group's external id, then to the first
        /// linked TrafficLightController asset. From there it resolves the PTV controller and PTV
        /// signal group ids through the converter and gets the version record for that pair. The
        /// message string grows at each step so every warning shows how far resolution got. Any
        /// exception is logged and reported as false.
        /// </summary>
        private bool GetPtvInfo(GreenPercentageSample sample, out GreenShareVersion info, out string message)
        {
            message = $"Asset='{sample.AssociatedAsset}' ";

            info = null;

            try
            {
                var signalGroup = this.statusMap.Asset.Get(sample.AssociatedAsset);
                if (signalGroup == null)
                {
                    Logger.Warn($"{message}. Signal Group not found on StatusMap");
                    return false;
                }

                if (string.IsNullOrWhiteSpace(signalGroup.ExternalId))
                {
                    Logger.Warn($"{message}. ExternalId is null or empty");
                    return false;
                }

                message += $"SignalGroup='{signalGroup.ExternalId}' ";

                // GetOrDefault yields null when the signal group has no TrafficLightController
                // entry. When several controllers are listed, only the first is used.
                var controllerAssetGuid = signalGroup.AssociatedAssets?
                    .GetOrDefault("TrafficLightController")
                    ?.FirstOrDefault();

                if (controllerAssetGuid is null)
                {
                    Logger.Warn($"{message}. TrafficLightController Asset Guid not found on Signal Group associated Assets list");
                    return false;
                }

                if (!this.statusMap.Asset.TryGet(controllerAssetGuid, out var controllerAsset))
                {
                    Logger.Warn($"{message}. TrafficLightController Asset '{controllerAssetGuid}' not found on StatusMap");
                    return false;
                }

                message += $"Controller='{controllerAsset.ExternalId}' ";

                if (!this.ptvScatsConverter.TryGetExternalAsset<Converters.DataModel.ControllerPtvAsset>(controllerAsset.SystemUid, controllerAsset.ExternalId, out var ptvController))
                {
                    Logger.Warn($"{message}. PtvController not found on Ptv-Scats converter for '{controllerAsset.ExternalId}'");
                    return false;
                }

                message += $"PtvController='{ptvController.PtvControllerId}' ";

                if (!this.ptvScatsConverter.TryGetExternalAsset<Converters.DataModel.SignalGroupPtvAsset>(signalGroup.SystemUid, signalGroup.ExternalId, out var ptvSignalGroup))
                {
                    Logger.Warn($"{message}. PtvSignalGroup found on Ptv-Scats converter for '{signalGroup.ExternalId}'");
                    return false;
                }

                message += $"PtvSignalGroup='{ptvSignalGroup.PtvSignalGroupId}'";

                // The record is keyed by the two-element array of controller id and signal group
                // id. The factory creates a record starting at version 1 for a pair that is not
                // yet stored.
                info = this.repository.GetOrAdd(new[] { ptvController.PtvControllerId, ptvSignalGroup.PtvSignalGroupId }, () => new GreenShareVersion { Version = 1, ControllerId = ptvController.PtvControllerId, SignalGroupId = ptvSignalGroup.PtvSignalGroupId });

                if (info == null)
                {
                    Logger.Error($"{message}. Invalid registration on repository");
                    return false;
                }

                Logger.Debug($"{message}. Found Version:{info.Version}");

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error($"{message}. Error on Get Ptv info: {ex.Message}", ex);
                return false;
            }
        }

        /// <summary>
        /// Loads the stage-timing template and fills it from the sample and version record. Each
        /// tag lookup takes the first element of that name in any namespace ("*"). A missing tag
        /// yields null and the next use of it throws. That exception, like any other here, is
        /// caught, logged, and returned as false with a null xml.
        /// </summary>
        private bool GetGreenPercentageXml(GreenPercentageSample sample, GreenShareVersion info, out XmlDocument xml)
        {
            try
            {
                xml = this.xmlRepository.Load(XmlModel.StageTiming);

                XmlElement controllerIdTag = (XmlElement)xml.GetElementsByTagName("controllerID", "*")[0];
                XmlElement signalGroupIdTag = (XmlElement)xml.GetElementsByTagName("signalGroupID", "*")[0];
                XmlElement greenShareTag = (XmlElement)xml.GetElementsByTagName("greenShare", "*")[0];
                XmlElement situationVersionTimeTag = (XmlElement)xml.GetElementsByTagName("situationVersionTime", "*")[0];
                XmlElement overallStartTimeTag = (XmlElement)xml.GetElementsByTagName("overallStartTime", "*")[0];

                XmlElement templateTag = (XmlElement)xml.GetElementsByTagName("signalOperatorAction", "*")[0];
                // For controller "C1" and signal group "SG2", the id is "SIGGroup_C1_SG2". The
                // version attribute is the stored version before this push increments it.
                templateTag.SetAttribute("id", $"SIGGroup_{info.ControllerId}_{info.SignalGroupId}");
                templateTag.SetAttribute("version", info.Version.ToString());

                signalGroupIdTag.InnerText = info.SignalGroupId;
                controllerIdTag.InnerText = info.ControllerId;
                // The sample bytes are read back as a double from offset 0, divided by 100, and
                // formatted with four decimals in invariant culture. For example, 45.5 becomes
                // "0.4550".
                greenShareTag.InnerText = (BitConverter.ToDouble(sample.Value, 0) / 100).ToString("0.0000", CultureInfo.InvariantCulture);
                // The version time is the moment the document is built, while the start time is
                // the sample's own time.
                situationVersionTimeTag.InnerText = Clock.Now.ToStringLocal();
                overallStartTimeTag.InnerText = sample.SampleTime.ToStringLocal(); 

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error($"Asset {sample.AssociatedAsset}. Error on get green percentage Xml: {ex.Message}", ex);

                xml = null;
                return false;
            }
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// Returns null for any string int.TryParse rejects, including null. For example, "12"
        /// gives 12 and "abc" gives null.
        /// </summary>
        public static int? ParseIntOrDefault(this string value)
        {
            if (!int.TryParse(value, out var result))
            {
                return null;
            }

            return result;
        }
    }
}
