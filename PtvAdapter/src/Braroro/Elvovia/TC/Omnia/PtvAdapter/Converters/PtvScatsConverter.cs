/*
 * Keeps in-memory lookup tables that translate Scats-side controller, detector and signal group
 * ids to Ptv ids and back, plus per-controller interstage data. The tables are built lazily by
 * Load on the first read of Cache, and again whenever they are older than the configured expiry.
 * Detector mappings come from detector parameters in the status map; the others come from three
 * files read through the serializer. Load also points three file watchers at those files, and
 * their Changed handlers reload only the affected table, skipping events that arrive within 50 ms
 * of the previous one. Dispose detaches the handlers and drops the tables.
 */
using Braroro.Elvovia.Libs.IO;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MemoryStorageTypedProviderAssetExtensions = Braroro.Elvovia.TC.Libs.StatusMap.MemoryStorageTypedProviderAssetExtensions;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    internal class PtvScatsConverter : IPtvScatsConverter
    {
        private readonly IStatusMap statusMap;
        private readonly IFileSystemWatcher signalGroupFileWatcher;
        private readonly IFileSystemWatcher controllerFileWatcher;
        private readonly IFileSystemWatcher interstageFileWatcher;
        private readonly IJsonSerializer serializer;
        private readonly IPtvScatsConverterConfig config;
        private readonly IFileHelper fileHelper;
        /// <summary>
        /// Last built tables, always read through Cache; null before the first load and after
        /// Dispose, which makes the next read of Cache run Load again.
        /// </summary>
        private CacheRepository cache;
        /// <summary>
        /// Time of the last Changed event (or of the last Load) for each watcher; each handler
        /// compares only against its own field to drop bursts of events.
        /// </summary>
        private DateTime lastTimeWatcherFiredController;
        private DateTime lastTimeWatcherFiredSignal;
        private DateTime lastTimeWatcherFiredInterstage;
        /// <summary>
        /// Set by Load once the four loaders have returned; together with cache it decides whether
        /// Cache is still fresh.
        /// </summary>
        private DateTime? LastLoadTimeStamp { get; set; }
        /// <summary>
        /// Example with an expiry of 30: loaded at 10:00, a read at 10:30 gives 30 minutes, which
        /// is not above 30, so the cache is kept; a read at 10:31 runs a full Load. The getter
        /// itself takes no lock, so every read after expiry goes through Load.
        /// </summary>
        private CacheRepository Cache => (cache != null && (LastLoadTimeStamp != null && (Clock.Now - LastLoadTimeStamp!.Value).TotalMinutes <= (config?.LoadCacheExpirationMinutes ?? 30)))
            ? cache 
            : Load();
        /// <summary>
        /// Serializes Load only; the getters and the Changed handlers do not take it.
        /// </summary>
        private readonly object lockObj = new();

        /// <summary>
        /// Every dependency is required; nothing is loaded and no watcher is started until the
        /// first read of Cache.
        /// </summary>
        public PtvScatsConverter(IPtvScatsConverterConfig config, IStatusMap statusMap, IJsonSerializer serializer, IFileSystemWatcher signalGroupFileWatcher,
            IFileSystemWatcher controllerFileWatcher, IFileSystemWatcher interstageFileWatcher, IFileHelper fileHelper)
        {
            this.fileHelper = fileHelper ?? throw new ArgumentNullException(nameof(fileHelper));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.signalGroupFileWatcher = signalGroupFileWatcher ?? throw new ArgumentNullException(nameof(signalGroupFileWatcher));
            this.controllerFileWatcher = controllerFileWatcher ?? throw new ArgumentNullException(nameof(controllerFileWatcher));
            this.interstageFileWatcher = interstageFileWatcher ?? throw new ArgumentNullException(nameof(interstageFileWatcher));
            this.serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
        }

        /// <summary>
        /// Detectors are keyed by system and external id together, for example "S1" and "42" give
        /// "S1_42"; controllers and signal groups use assetExternalId alone, so systemUid is
        /// ignored for them. Returns null when the id is not in the table.
        /// </summary>
        public T GetExternalAsset<T>(string systemUid, string assetExternalId) where T : class, IExternalAsset
            => (T)Cache.ToPtvAssets
                            .GetOrDefault(GetAssetType<T>())
                            .NotNull(() => $"Invalid Ptv Asset Type {typeof(T)}")
                            .GetOrDefault(GetAssetType<T>() == ExternalAssetType.Detector 
                                ? GetKey(systemUid, assetExternalId) 
                                : assetExternalId);


        /// <summary>
        /// Turns a Ptv id back into the Scats-side id, then fetches that asset from the status map
        /// under the config's key. For detectors that id is the combined "system_external" key.
        /// FromPtvAssets holds no SignalGroup table, so only detectors and controllers can be
        /// found.
        /// </summary>
        public Asset GetInternalAsset(string ptvAssetId, ExternalAssetType type)
            => Cache.FromPtvAssets.GetOrDefault(type).NotNull(() => $"Invalid Ptv Asset Type {type}").TryGetValue(ptvAssetId, out var externalId) 
                ? statusMap.Asset.Get(config.AssetKey(externalId))
                : null;

        /// <summary>
        /// Keyed by the PtvControllerId from the interstage file; an unknown controller gives null,
        /// and Cast is lazy, so a wrong T fails only when the result is enumerated.
        /// </summary>
        public IEnumerable<T> GetInterstageData<T>(int controllerId) where T : IInterstageData
            => Cache.ToPtvInterstageData.GetOrDefault(controllerId)?.Cast<T>();

        private string GetKey(string systemUid, string assetExternalId)
            => $"{systemUid}_{assetExternalId}";

        /// <summary>
        /// Matches on the short type name only, so T must be one of these three names; any other
        /// type throws.
        /// </summary>
        private ExternalAssetType GetAssetType<T>()
            => typeof(T).Name switch
            {
                "ControllerPtvAsset" => ExternalAssetType.Controller,
                "DetectorPtvAsset" => ExternalAssetType.Detector,
                "SignalGroupPtvAsset" => ExternalAssetType.SignalGroup,
                _ => throw new ArgumentException($"Invalid Ptv Asset Type '{typeof(T).FullName}'")
            };

        /// <summary>
        /// Rebuilds every table at once under lockObj. Exceptions from the loaders are caught
        /// inside them, so each table is either fresh or a fallback.
        /// </summary>
        private CacheRepository Load()
        {
            lock (lockObj)
            {
                // Points each watcher at the directory and file name of its table; this runs on
                // every load, so OnFileDelete is removed before it is added again.
                PreparationForLoad(config.PtvControllerLookUpTablePath, controllerFileWatcher);
                PreparationForLoad(config.PtvSignalGroupLookUpTablePath, signalGroupFileWatcher);
                PreparationForLoad(config.ControllerToInterstageLookUpTablePath, interstageFileWatcher);

                // Resetting the debounce times here means a Changed event within 50 ms after a
                // load is ignored by its handler.
                lastTimeWatcherFiredController = Clock.Now;
                lastTimeWatcherFiredSignal = Clock.Now;
                lastTimeWatcherFiredInterstage = Clock.Now;

                try
                {
                    var ptvDetectors = LoadDetectors();
                    var ptvControllers = LoadControllers();
                    var ptvSignalGroups = LoadSignalGroups();
                    var ptvInterstageData = LoadInterstageData();

                    // Stamped before the cache is built; a lookup file that fails to load keeps the
                    // table loaded before (null at the first load) until expiry or the next change.
                    LastLoadTimeStamp = Clock.Now;

                    // Only detectors and controllers get a Ptv-to-Scats table; signal groups are
                    // mapped one way only.
                    cache = new CacheRepository
                    {
                        FromPtvAssets = new()
                        {
                            { ExternalAssetType.Detector, ptvDetectors.Item2 },
                            { ExternalAssetType.Controller, ptvControllers.Item2 },
                        },
                        ToPtvAssets = new()
                        {
                            { ExternalAssetType.Detector, ptvDetectors.Item1 },
                            { ExternalAssetType.Controller, ptvControllers.Item1 },
                            { ExternalAssetType.SignalGroup, ptvSignalGroups }
                        },

                        ToPtvInterstageData = ptvInterstageData
                    };

                    return cache;
                }
                finally
                {
                    // Removing each handler before adding it keeps one subscription per watcher
                    // across repeated loads. Running in finally subscribes the handlers and starts
                    // the watchers even if building the cache throws.
                    controllerFileWatcher.Changed -= OnFileChangedController;
                    signalGroupFileWatcher.Changed -= OnFileChangedSignal;
                    interstageFileWatcher.Changed -= OnFileChangedInterstage;
                    controllerFileWatcher.Changed += OnFileChangedController;
                    signalGroupFileWatcher.Changed += OnFileChangedSignal;
                    interstageFileWatcher.Changed += OnFileChangedInterstage;

                    controllerFileWatcher.EnableRaisingEvents = true;
                    signalGroupFileWatcher.EnableRaisingEvents = true;
                    interstageFileWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Returns the Scats-to-Ptv table keyed by GetKey and the Ptv-to-Scats table mapping back
        /// to that key.
        /// </summary>
        private (Dictionary<string, IExternalAsset>, Dictionary<string, string>) LoadDetectors()
        {
            try
            {
                // Keeps only detectors with a non-blank ExternalId and a
                // "SimulationProviderDetectorId" parameter whose value is not blank; the key
                // comparison is case-sensitive.
                var ptvDetectors = statusMap.Asset.GetAll(AssetType.Detector)
                                              .Where(d => !string.IsNullOrWhiteSpace(d.ExternalId) &&
                                                          d.Parameters != null &&
                                                          d.Parameters.Any(p => p.Key.Equals("SimulationProviderDetectorId")
                                                                                && !string.IsNullOrWhiteSpace(p.Value?.ToString())))
                                              .Select(d => new DetectorPtvAsset
                                              {
                                                  SystemUid = d.SystemUid,
                                                  DetectorId = d.ExternalId,
                                                  PtvDetectorId = d.Parameters.First(p => p.Key.Equals("SimulationProviderDetectorId")).Value.ToString()!
                                              })
                                              .ToList();

                // Of two detectors with the same system and external id, or the same simulation
                // detector id, only the first is mapped in that direction.
                var scatsToPtvDetectors = ptvDetectors.DistinctBy(x => GetKey(x.SystemUid, x.DetectorId)).ToDictionary(x => GetKey(x.SystemUid, x.DetectorId), x => (IExternalAsset)x);
                var ptvToScatsDetectors = ptvDetectors.DistinctBy(x => x.PtvDetectorId).ToDictionary(x => x.PtvDetectorId, x => GetKey(x.SystemUid, x.DetectorId));
                return (scatsToPtvDetectors, ptvToScatsDetectors);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(LoadDetectors));
            }

            // Unlike the file loaders, a failure here gives two null tables rather than the ones
            // loaded before.
            return default;
        }


        private (Dictionary<string, IExternalAsset>, Dictionary<string, string>) LoadControllers()
        {
            try
            {
                // The controller file is a list of entries, each naming a ScatsControllerId and a
                // PtvControllerId.
                var ptvAssets = serializer.DeserializeFile<List<ControllerPtvAsset>>(config.PtvControllerLookUpTablePath);

                // A repeated ScatsControllerId or PtvControllerId in the file throws, is logged,
                // and keeps the controller tables loaded before (none at the first load).
                var scatsToPtvControllers = ptvAssets.ToDictionary(x => x.ScatsControllerId, x => (IExternalAsset)x);
                var ptvToScatsControllers = ptvAssets.ToDictionary(x => x.PtvControllerId, x => x.ScatsControllerId);

                Logger.Info($"Loaded {ptvAssets.Count} Assets from {config.PtvControllerLookUpTablePath}");

                return (scatsToPtvControllers, ptvToScatsControllers);
            }
            catch (Exception ex)
            {
                Logger.Error($"Error while load controllers file '{config.PtvControllerLookUpTablePath}'. {ex.Message}", ex);
            }

            // Fallback after a failed load: the controller tables from the current cache, or nulls
            // when there is none.
            return (cache?.ToPtvAssets.GetOrDefault(ExternalAssetType.Controller), cache?.FromPtvAssets.GetOrDefault(ExternalAssetType.Controller));
        }

        private Dictionary<string, IExternalAsset> LoadSignalGroups()
        {
            try
            {
                // Keyed by ScatsSignalGroupId; a repeated id throws, is logged, and keeps the
                // signal groups loaded before.
                var ptvSignalGroups = serializer.DeserializeFile<List<SignalGroupPtvAsset>>(config.PtvSignalGroupLookUpTablePath)
                                                .ToDictionary(x => x.ScatsSignalGroupId, x => (IExternalAsset)x);

                Logger.Info($"Loaded {ptvSignalGroups.Count} Assets from '{config.PtvSignalGroupLookUpTablePath}'");
                return ptvSignalGroups;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error while load signal groups file '{config.PtvSignalGroupLookUpTablePath}'. {ex.Message}", ex);
            }

            return cache?.ToPtvAssets.GetOrDefault(ExternalAssetType.SignalGroup);
        }

        private Dictionary<int, List<ControllerToPtvInterstageData>> LoadInterstageData()
        {
            try
            {
                // Keyed by PtvControllerId, each entry holding that controller's list; the logged
                // count is the number of controllers, not of interstage entries. A repeated
                // controller id makes the whole load fail.
                var interstageData = serializer.DeserializeFile<IEnumerable<ControllerToPtvInterstage>>(config.ControllerToInterstageLookUpTablePath)
                                               .ToDictionary(x => x.PtvControllerId, x => x.InterstageData);

                Logger.Info($"Loaded {interstageData.Count} Assets from '{config.ControllerToInterstageLookUpTablePath}'");
                return interstageData;
            }
            catch (Exception ex)
            {
                Logger.Error($"Error while load interstage data  file '{config.ControllerToInterstageLookUpTablePath}'. {ex.Message}", ex);
            }

            // Null at the first load if the file cannot be read.
            return cache?.ToPtvInterstageData;
        }

        private void PreparationForLoad(string path, IFileSystemWatcher watcher)
        {
            // The watcher follows only the one file: its directory becomes Path and its file name
            // becomes Filter.
            watcher.Filter = fileHelper.GetFileName(path);
            watcher.Path = fileHelper.GetDirectoryName(path);
            // Deletion only logs a warning; the loaded tables stay as they are.
            watcher.Deleted -= OnFileDelete;
            watcher.Deleted += OnFileDelete;
        }

        private void OnFileChangedController(object sender, FileSystemEventArgs e)
        {
            // Debounce: the time is updated even for ignored events, so the quiet gap must follow
            // the last event. Events at 0, 30 and 70 ms (after a long pause) load once, at 0; 30
            // and 70 are 30 and 40 ms after their predecessors.
            var elapsedTimeMilliseconds = Clock.Now.Subtract(lastTimeWatcherFiredController).TotalMilliseconds;
            lastTimeWatcherFiredController = Clock.Now;
            if (elapsedTimeMilliseconds <= 50)
            {
                return;
            }

            try
            {
                Logger.Info($"Loading file: {e.FullPath}");
                // Events are paused while the file is read so the reload does not retrigger
                // itself; finally turns them back on even when loading fails.
                controllerFileWatcher.EnableRaisingEvents = false;

                // The file is read before Cache is touched; if the cache has expired, reading
                // Cache runs a full Load first and these tables then overwrite the controller
                // entries it built.
                var (ptvControllers, ptvToScatsControllers) = LoadControllers();

                // On a failed load these are the tables loaded before, so the entries keep their
                // earlier content.
                Cache.FromPtvAssets.AddOrUpdate(ExternalAssetType.Controller, ptvToScatsControllers);
                Cache.ToPtvAssets.AddOrUpdate(ExternalAssetType.Controller, ptvControllers);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(OnFileChangedController));
            }
            finally
            {
                controllerFileWatcher.EnableRaisingEvents = true;
            }
        }

        private void OnFileChangedSignal(object sender, FileSystemEventArgs e)
        {
            // Same 50 ms debounce as the controller handler, with its own timestamp.
            var elapsedTimeMilliseconds = Clock.Now.Subtract(lastTimeWatcherFiredSignal).TotalMilliseconds;
            lastTimeWatcherFiredSignal = Clock.Now;
            if (elapsedTimeMilliseconds <= 50)
            {
                return;
            }

            try
            {
                Logger.Info($"Loading file: {e.FullPath}");
                signalGroupFileWatcher.EnableRaisingEvents = false;
                // A failed load keeps the signal groups loaded before.
                Cache.ToPtvAssets.AddOrUpdate(ExternalAssetType.SignalGroup, LoadSignalGroups());
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(OnFileChangedSignal));
            }
            finally
            {
                signalGroupFileWatcher.EnableRaisingEvents = true;
            }
        }

        private void OnFileChangedInterstage(object sender, FileSystemEventArgs e)
        {
            // Same 50 ms debounce as the controller handler, with its own timestamp.
            var elapsedTimeMilliseconds = Clock.Now.Subtract(lastTimeWatcherFiredInterstage).TotalMilliseconds;
            lastTimeWatcherFiredInterstage = Clock.Now;
            if (elapsedTimeMilliseconds <= 50)
            {
                return;
            }

            try
            {
                Logger.Info($"Loading file: {e.FullPath}");
                interstageFileWatcher.EnableRaisingEvents = false;
                // Replaces the whole interstage table; a failed load keeps the one loaded before.
                Cache.ToPtvInterstageData = LoadInterstageData();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, nameof(OnFileChangedInterstage));
            }
            finally
            {
                interstageFileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Static, so the same delegate can be removed and added again on every watcher.
        /// </summary>
        private static void OnFileDelete(object sender, FileSystemEventArgs e)
        {
            Logger.Warn($"File deleted {e.FullPath}");
        }

        /// <summary>
        /// Detaches every handler and empties the tables; the injected watchers are not disposed or
        /// stopped here. The finalizer path does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                controllerFileWatcher.Changed -= OnFileChangedController;
                signalGroupFileWatcher.Changed -= OnFileChangedSignal;
                interstageFileWatcher.Changed -= OnFileChangedInterstage;
                controllerFileWatcher.Deleted -= OnFileDelete;
                signalGroupFileWatcher.Deleted -= OnFileDelete;
                interstageFileWatcher.Deleted -= OnFileDelete;
                // The dictionaries are cleared as well as dropped, so any caller still holding one
                // of them sees it empty.
                cache?.FromPtvAssets?.Clear();
                cache?.ToPtvAssets?.Clear();
                cache?.ToPtvInterstageData?.Clear();
                cache = null;
            }
        }

        /// <summary>
        /// Any later read of Cache finds cache null and runs Load again, resubscribing the
        /// handlers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~PtvScatsConverter()
        {
            Dispose(false);
        }

        /// <summary>
        /// ToPtvAssets is keyed by asset type and then by Scats-side id (the GetKey form for
        /// detectors); FromPtvAssets maps Ptv ids back to those ids; ToPtvInterstageData is keyed
        /// by Ptv controller id.
        /// </summary>
        private class CacheRepository
        {
            public Dictionary<ExternalAssetType, Dictionary<string, IExternalAsset>> ToPtvAssets { get; set; }
            public Dictionary<ExternalAssetType, Dictionary<string, string>> FromPtvAssets { get; set; }
            public Dictionary<int, List<ControllerToPtvInterstageData>> ToPtvInterstageData { get; set; }
        }
    }
}
