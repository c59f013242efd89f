// Stand-in for the platform's asset registry: the assets are read from the JSON file of the "StatusMap:File" setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Serializer = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

namespace Braroro.Elvovia.TC.Libs.StatusMap
{
    /// <summary>
    /// Status map over a file <c>{"Assets": [ {"Id": 1, "Uid": "...", "Type": "TrafficDetector", ...} ]}</c>,
    /// read once on first use.
    /// </summary>
    public class FileStatusMap : IStatusMap, IAssetProvider
    {
        private readonly Lazy<StatusMapFile> content;

        public FileStatusMap(IConfiguration configuration)
        {
            var path = configuration["StatusMap:File"] ?? "statusmap.json";
            content = new Lazy<StatusMapFile>(() => Load(path));
        }

        public IAssetProvider Asset => this;

        public Asset Get(string uid) => content.Value.Assets.FirstOrDefault(a => string.Equals(a.Uid, uid, StringComparison.OrdinalIgnoreCase));

        public IEnumerable<Asset> GetAll(AssetType type) => content.Value.Assets.Where(a => a.Type == type).ToList();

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
}
