// Stand-in for the platform's asset registry: the assets are read from the JSON file of the "StatusMap:File" setting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Topology;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Serializer = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

namespace Braroro.Elvovia.TC.Libs.StatusMap
{
    /// <summary>
    /// Status map over a file <c>{"Assets": [ {"Id": 1, "Uid": "...", "Type": "TrafficDetector", ...} ]}</c>,
    /// read once on first use. Arcs are the assets of type Arc, with their length in the "Length" parameter.
    /// </summary>
    public class FileStatusMap : IStatusMap, IAssetProvider, IArcProvider
    {
        private readonly Lazy<StatusMapFile> content;

        public FileStatusMap(IConfiguration configuration)
        {
            var path = configuration["StatusMap:File"] ?? "statusmap.json";
            content = new Lazy<StatusMapFile>(() => Load(path));
        }

        public IAssetProvider Asset => this;

        public IArcProvider Arc => this;

        public Asset Get(string uid) => content.Value.Assets.FirstOrDefault(a => string.Equals(a.Uid, uid, StringComparison.OrdinalIgnoreCase));

        public Asset Get(AssetExternalKey key)
            => content.Value.Assets.FirstOrDefault(a => a.ExternalId == key.ExternalId && a.SystemUid == key.SystemUid && a.Type == key.Type);

        public bool TryGet(string uid, out Asset asset) => (asset = Get(uid)) != null;

        public bool Exists(string uid) => Get(uid) != null;

        public IEnumerable<Asset> GetAll(AssetType type) => content.Value.Assets.Where(a => a.Type == type).ToList();

        public bool TryGet(string uid, out Arc arc)
        {
            var asset = Get(uid);
            arc = asset?.Type == AssetType.Arc
                ? new Arc { Uid = asset.Uid, ExternalId = asset.ExternalId, Length = Convert.ToSingle(asset.GetParameter("Length") ?? 0, CultureInfo.InvariantCulture) }
                : null;
            return arc != null;
        }

        private static StatusMapFile Load(string path)
        {
            if (!File.Exists(path))
            {
                Logger.Error($"Status map file {Path.GetFullPath(path)} not found; no assets.");
                return new StatusMapFile();
            }

            var file = JsonConvert.DeserializeObject<StatusMapFile>(File.ReadAllText(path), Serializer.Settings) ?? new StatusMapFile();
            Logger.Info($"Status map: {file.Assets.Count} assets from {path}.");
            return file;
        }

        private sealed class StatusMapFile
        {
            public List<Asset> Assets { get; set; } = new List<Asset>();
        }
    }

    /// <summary>Asset lookups of the typed memory storage; the file status map answers them itself.</summary>
    public static class MemoryStorageTypedProviderAssetExtensions
    {
    }
}
