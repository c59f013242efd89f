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

        public AssetType Type { get; set; }

        public List<AssetParameter> Parameters { get; set; }

        /// <summary>The value of the first parameter with this key, or null.</summary>
        public object GetParameter(string key) => Parameters?.FirstOrDefault(p => p.Key == key)?.Value;
    }

    public class AssetParameter
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }
}
