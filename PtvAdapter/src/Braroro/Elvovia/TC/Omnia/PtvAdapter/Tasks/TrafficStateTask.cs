/*
 * Collects traffic-state samples from broker messages into a repository and later sends them on to
 * the PTV client as Orca XML. ProcessMessage filters incoming measurements and adds the kept
 * samples to the repository. OnTimerElapsed extracts those samples and groups them by asset and
 * creation time. ConvertMeasurementsToOrcaModels splits the groups into detector and arc sets
 * through the status map, and each non-empty set becomes one Orca2Model. The models are
 * serialized, optionally written to a log file and pushed; if an exception is thrown, the
 * extracted samples are added back to the repository.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Braroro.Elvovia.Libs.IO;
    using Braroro.Elvovia.Libs.Serialization;
    using Braroro.Elvovia.TC.Libs.Abstractions;
    using Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence;
    using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
    using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
    using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
    using Braroro.Elvovia.TC.Libs.DataModels;
    using Braroro.Elvovia.TC.Libs.DataModels.Topology;
    using Braroro.Elvovia.TC.Libs.Hosting.AspNetCore.Extensions;
    using Braroro.Elvovia.TC.Libs.Messaging;
    using Braroro.Elvovia.TC.Libs.MemoryStorage;
    using Braroro.Elvovia.TC.Libs.StatusMap;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.PtvDataModels;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
    using Braroro.Elvovia.TC.Omnia.PtvArcMapping;

    using TelroNia;

    internal class TrafficStateTask : HostedServiceBase
    {
        private readonly IMessageBroker messageBroker;
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IStatusMap statusMap;
        private readonly IRepository<TrafficStateSample> repository;
        private readonly IArcMapper arcMapper;
        private readonly IPtvScatsConverter ptvScatsConverter;
		private readonly IXmlSerializer<Orca2Model> xmlSerializer;
		private readonly IFileHelper fileHelper;

        private readonly ITrafficStateConfig config;
        /// <summary>
        /// Sample type and unit pairs that ProcessMessage compares with each sample's Type through
        /// EqualsAny; a sample matching none of them is not stored.
        /// </summary>
        private readonly SampleTypeInfo[] validSamples = new SampleTypeInfo[] { new SampleTypeInfo(SampleType.Volume, SampleUnitType.Vehicles), new SampleTypeInfo(SampleType.TravelTime, SampleUnitType.Seconds), new SampleTypeInfo(SampleType.Speed, SampleUnitType.Kmh) };
        /// <summary>
        /// Origin types a sample must have to be stored; samples from any other source are
        /// discarded in ProcessMessage.
        /// </summary>
        private readonly DataSourceType[] validSources = new DataSourceType[] { DataSourceType.BalanceOutputTime, DataSourceType.Measurement };

        public TrafficStateTask(IPtvOptimaApiClient ptvClient, IMessageBroker messageBroker, IStatusMap statusMap, IRepository<TrafficStateSample> repository, IArcMapper arcMapper, IPtvScatsConverter ptvScatsConverter, IXmlSerializer<Orca2Model> xmlSerializer, IFileHelper fileHelper, ITrafficStateConfig config)
        {
            // Every dependency is required, and a null one fails construction with an
            // ArgumentNullException that names the parameter.
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.messageBroker = messageBroker ?? throw new ArgumentNullException(nameof(messageBroker));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
            this.arcMapper = arcMapper ?? throw new ArgumentNullException(nameof(arcMapper));
            this.ptvScatsConverter = ptvScatsConverter ?? throw new ArgumentNullException(nameof(ptvScatsConverter));
            this.xmlSerializer = xmlSerializer ?? throw new ArgumentNullException(nameof(xmlSerializer));
            this.fileHelper = fileHelper ?? throw new ArgumentNullException(nameof(fileHelper));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <summary>
        /// Returns a completed task at once, because all further work runs in the message handler
        /// and the timer callback set up here.
        /// </summary>
        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            messageBroker.Name = GetType().Name;
            // The handler is attached before Subscribe so that messages delivered right after
            // subscribing already reach ProcessMessage.
            messageBroker.MessageReceived += (sender, e) => ProcessMessage(e.Message);
            messageBroker.Subscribe(config.Queues);

            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object state)
        {
            // The catch block below adds these samples back to the repository, so a push that
            // throws leaves them for the next tick; a push that only returns false is logged and
            // not retried.
            var storedSamples = repository.Extract();
            if (!storedSamples.Any())
            {
                return;
            }

            Logger.Info($"To be pushed {storedSamples.Count()} samples for {storedSamples.Select(s => s.AssociatedAsset).Distinct().Count()} assets");

            try
            {
                // One AdapterMeasurement is built per asset and creation time, e.g. three samples
                // for asset A at 10:00 and one for A at 10:05 give two measurements, ordered by
                // TimeUTC.
                var toBePushedMeasurements = storedSamples.GroupBy(s => new { s.AssociatedAsset, s.CreationTime })
                    .Select(x => new AdapterMeasurement
                    {
                        AssociatedAsset = x.Key.AssociatedAsset,
                        TimeUTC = x.Key.CreationTime,
                        Samples = x.ToList(),
                    })
                    .OrderBy(x => x.TimeUTC);

                // One Clock.Now value is used as the publication time for every model built in
                // this tick.
                var orcaModels = ConvertMeasurementsToOrcaModels(toBePushedMeasurements, Clock.Now);
                // Each model is serialized with UTF8Encoding(false), which writes no byte order
                // mark. The XML strings go to LogMeasurements as one sequence, and each string is
                // then pushed on its own.
                orcaModels.Select(o => xmlSerializer.Serialize(o, new UTF8Encoding(false))).Do(xmls => LogMeasurements(xmls)).ForEachItem(x =>
                {
                    var pushed = ptvClient.PushMeasurements(x);
                    Logger.Info("Pushing measurements: " + (pushed ? "Push performed" : "No push performed"));
                });
            }
            catch (Exception)
            {
                // To be sure samples are not lost in case an excpetion is thrown we have to re-insert the extracted samples.
                repository.AddRange(storedSamples);
                // Rethrows after the samples are restored so that the failure still reaches the
                // caller of the timer callback.
                throw;
            }
        }

        private void ProcessMessage(IMessage message)
        {
            var matrices = message as MeasurementMatrixCollection;
            // A MeasurementCollection is used as it is, and a MeasurementMatrixCollection is
            // flattened through ToMeasurements, with a null result counted as empty. Any other
            // message type produces an empty collection and returns at the check below.
            var measurements = message as MeasurementCollection ?? new MeasurementCollection(matrices?.SelectMany(m => m.ToMeasurements() ?? new List<Measurement>()) ?? Array.Empty<Measurement>());

            if (measurements == null || !measurements.Any())
            {
                return;
            }

            (DateTime MinSampleTime, DateTime MaxSampleTime) = this.config.ValidSampleTimes();

            // Convert and Store filtered message Measurements as TrafficStateSample
            var toStore = measurements.Items?
                .AsEnumerable()
                .Where(x => x.Type == MeasurementType.TrafficState && x.Samples != null && x.Samples.Any())
                .SelectMany(m => m.Samples.Where(s => s.Type.EqualsAny(validSamples) && validSources.Contains(s.Origin.Type) && s.SampleTime > MinSampleTime)
                    .Select(s => new TrafficStateSample
                    {
                        SampleTime = s.SampleTime,
                        Period = s.Period,
                        CreationTime = m.MeasurementTime,
                        AssociatedAsset = m.AssociatedAsset,
                        Accuracy = s.Accuracy.Value,
                        Type = s.Type.Type,
                        Unit = s.Type.Unit,
                        Value = Convert.ToSingle(s.Value, CultureInfo.InvariantCulture),
                        Owner = s.Origin.Owner
                    }))
                .ToList();

            // toStore is null when measurements.Items is null. Otherwise it keeps only
            // TrafficState measurements that have samples, and of those only samples with an
            // accepted type/unit pair, an accepted origin and a SampleTime strictly after
            // MinSampleTime. CreationTime takes the measurement time, so the samples of one
            // measurement are grouped together again in OnTimerElapsed.
            if (toStore == null || !toStore.Any())
            {
                return;
            }

            repository.AddRange(toStore);
            Logger.Debug($"Stored {toStore.Count} samples. Valid sample time > {MinSampleTime}");
        }

        private void LogMeasurements(IEnumerable<string> xmls)
        {
            // File logging is turned off when LogRequestFile is null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(config.LogRequestFile))
            {
                return;
            }

            // LogRequestFile is a format string whose {0} is replaced with the current tick count,
            // e.g. "ptv_{0}.xml" becomes "ptv_" followed by the ticks, so each timer tick writes
            // to its own file.
            var file = string.Format(config.LogRequestFile, Clock.Now.Ticks);
            try
            {
                // NOTE: If more than one sample going to be sent, each one will be append to the same file (because Orca
                // does not support concatenation).
                xmls.ForEachItem(xml => fileHelper.WriteToFile(file, xml));
            }
            catch (Exception ex)
            {
                // Write errors are logged and swallowed, so a logging failure never stops the
                // pushes that follow.
                Logger.Error("Error on write to file '" + file + "' : " + ex.Message);
            }
        }

        private IEnumerable<Orca2Model> ConvertMeasurementsToOrcaModels(IEnumerable<AdapterMeasurement> measurements, DateTime creationTime)
        {
            // Holds measurements whose asset resolves to a PTV arc; they feed the street-based
            // model.
            var qmicMeasurements = new List<(AdapterMeasurement AdapterMeasurement, ArcPtv PtvArc)>();
            // Holds measurements whose asset resolves to a PTV detector; they feed the
            // detector-based model.
            var scatsMeasurements = new List<(AdapterMeasurement AdapterMeasurement, DetectorPtvAsset DetectorPtvAsset)>();

            // The detector lookup runs first, so an identifier found both as a traffic detector
            // asset and as an arc is sent as a detector measurement.
            foreach (var measurement in measurements)
            {
                // Some samples are QmicArc samples that are regarded as arcs (Skeleton.xml) and TCCore samples are regarded as detectors assets (Assets.xml).
                // To determine whether to search for an arc or a detector we check if the status map has an associated asset (with the same identifer as
                // of the measurement associated asset). If the asset is of AssetType Detector the try convert.
                if (statusMap.Asset.TryGet(measurement.AssociatedAsset, out var asset) && asset.Type == AssetType.TrafficDetector && ptvScatsConverter.TryGetExternalAsset(asset.SystemUid, asset.ExternalId, out DetectorPtvAsset ptvAsset))
                {
                    scatsMeasurements.Add((measurement, ptvAsset));
                }
                else if (statusMap.Arc.TryGet(measurement.AssociatedAsset, out var arc) && arcMapper.TryGetExternalArc(arc.ExternalId, out var ptvArc))
                {
                    qmicMeasurements.Add((measurement, ptvArc));
                }
                else
                {
                    // A measurement that matches neither lookup is not pushed, and because its
                    // samples were already extracted it is not stored again either.
                    Logger.Debug("Skipping samples. AssetType " + measurement.AssociatedAsset + " not valid");
                }
            }

            // The arc model comes first and the detector model second; WhereNotNull drops a model
            // that received no traffic, so zero, one or two models are returned.
            return new[]{
                ConvertQmicArcMeasurementsToOrcaModel(qmicMeasurements, creationTime),
                ConvertScatsMeasurementsToOrcaModel(scatsMeasurements , creationTime)
            }.WhereNotNull();
        }

        /// <summary>
        /// Converts each sample to a StreetTraffic element and sets strt and fsnd from the mapped
        /// PTV arc; a sample that ToTraffic cannot convert returns null and is skipped with a debug
        /// log.
        /// </summary>
        private Orca2Model ConvertQmicArcMeasurementsToOrcaModel(IEnumerable<(AdapterMeasurement AdapterMeasurement, ArcPtv PtvArc)> measurements, DateTime creationTime)
        {
            var traffics = new List<_Traffic>();
            foreach (var m in measurements)
            {
                foreach (var s in m.AdapterMeasurement.Samples)
                {
                    var tt = s.ToTraffic<StreetTraffic>((x) =>
                    {
                        x.strt = m.PtvArc.PtvId;
                        x.fsnd = m.PtvArc.FromNode;
                    });

                    if (tt != null)
                    {
                        traffics.Add(tt);
                    }
                    else
                    {
                        Logger.Debug($"Skipping samples: Asset {s.AssociatedAsset}, {s.Type}");
                    }
                }
            }

            // A null result marks that there is nothing to send, and
            // ConvertMeasurementsToOrcaModels then leaves this model out.
            if (traffics.Count == 0)
            {
                return null;
            }

            Logger.Info($"Converted {traffics.Count} measurements from Qmic");

            return new Orca2Model
            {
                Items = new object[]
                {
                    new Exchange1
                    {
                        // Arc data is published under the QMIC provider from config, with the
                        // location type set to Street.
                        provider = config.QmicProvider
                    },
                    new MeasuredPublication
                    {
                        publicationTime = creationTime,
                        MetaInfo = new _PayloadPublicationMetaInfo
                        {
                            LocationUsed = new LocationUsedTDE
                            {
                                type = TDELocationType.Street
                            }
                        },
                        measuredData = new MeasuredData[]
                        {
                            new MeasuredData
                            {
                                // publicationTime keeps creationTime as given, while this field is
                                // converted with ToLocalTime; a value with Unspecified kind is
                                // treated as UTC by that conversion.
                                creationTime = creationTime.ToLocalTime(),
                                creationTimeSpecified = true,
                                trafficElement = traffics.ToArray()
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Mirrors the arc conversion but builds DetectorTraffic elements whose code is the PTV
        /// detector id, with the Detector location type and the SCATS provider; samples that fail
        /// to convert are skipped without a log entry.
        /// </summary>
        private Orca2Model ConvertScatsMeasurementsToOrcaModel(IList<(AdapterMeasurement AdapterMeasurement, DetectorPtvAsset DetectorPtvAsset)> measurements, DateTime creationTime)
        {
            var traffics = new List<_Traffic>();
            foreach (var m in measurements)
            {
                foreach (var s in m.AdapterMeasurement.Samples)
                {
                    var tt = s.ToTraffic<DetectorTraffic>(x =>
                    {
                        x.code = m.DetectorPtvAsset.PtvDetectorId;
                    });

                    if (tt != null)
                    {
                        traffics.Add(tt);
                    }
                }
            }

            if (traffics.Count == 0)
            {
                // Returns null when no sample converted, so no empty detector document is
                // serialized or pushed.
                return null;
            }

            Logger.Info($"Converted {traffics.Count} measurements from Scats");

            return new Orca2Model
            {
                Items = new object[]
                {
                    new Exchange1
                    {
                        provider = config.ScatsProvider
                    },
                    new MeasuredPublication
                    {
                        publicationTime = creationTime,
                        MetaInfo = new _PayloadPublicationMetaInfo
                        {
                            LocationUsed = new LocationUsedTDE
                            {
                                type = TDELocationType.Detector
                            }
                        },
                        measuredData = new MeasuredData[]
                        {
                            new MeasuredData
                            {
                                creationTime = creationTime.ToLocalTime(),
                                creationTimeSpecified = true,
                                trafficElement = traffics.ToArray()
                            }
                        }
                    }
                }
            };
        }
    }
}
