// Replaces the platform's asset model (not in the repo).
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.Libs.DataModels
{
    public enum AssetType
    {
        DetectionUnit,
        TrafficDetector,
        Controller,
        Detector,
        SignalGroup,
        Arc,
    }

    /// <summary>
    /// An asset of the platform's registry (detector, controller, arc, ...).
    /// </summary>
    public class Asset
    {
        public int Id { get; set; }

        public string Uid { get; set; }

        public string ExternalId { get; set; }

        public string Code { get; set; }

        /// <summary>The system the <see cref="ExternalId"/> belongs to.</summary>
        public string SystemUid { get; set; }

        public AssetType Type { get; set; }

        public AssetGeometry Geometry { get; set; }

        public List<AssetParameter> Parameters { get; set; }

        /// <summary>Uids of related assets by relation, e.g. "TrafficLightController".</summary>
        public IDictionary<string, List<string>> AssociatedAssets { get; set; }

        /// <summary>The value of the first parameter with this key, or null.</summary>
        public object GetParameter(string key) => Parameters?.FirstOrDefault(p => p.Key == key)?.Value;
    }

    public class AssetGeometry
    {
        /// <summary>The shape as well-known binary.</summary>
        public byte[] WKB { get; set; }
    }

    /// <summary>
    /// Finds an asset by its id in another system.
    /// </summary>
    public class AssetExternalKey
    {
        public AssetExternalKey(string externalId, string systemUid, AssetType type)
        {
            ExternalId = externalId;
            SystemUid = systemUid;
            Type = type;
        }

        public string ExternalId { get; }

        public string SystemUid { get; }

        public AssetType Type { get; }
    }

    public class AssetParameter
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }
}
