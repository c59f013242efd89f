// Replaces the platform's measurement model (not in the repo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Messaging;
using Newtonsoft.Json;

namespace Braroro.Elvovia.TC.Libs.DataModels
{
    public enum MeasurementType
    {
        TotalIntensity,
        VehicleSpeed,
        Raw,
        Status,
        SignalGroup,
        TrafficState,
        Periodic,
    }

    /// <summary>
    /// The samples one asset measured at one time.
    /// </summary>
    public class Measurement
    {
        public string AssociatedAsset { get; set; }

        public DateTime MeasurementTime { get; set; }

        public MeasurementType Type { get; set; }

        public bool IsClassified { get; set; }

        public List<Sample> Samples { get; set; } = new List<Sample>();
    }

    [JsonObject]
    public class MeasurementCollection : IMessage, IEnumerable<Measurement>
    {
        public MeasurementCollection()
        {
        }

        public MeasurementCollection(IEnumerable<Measurement> items)
        {
            Items = items.ToList();
        }

        public List<Measurement> Items { get; set; } = new List<Measurement>();

        public IEnumerator<Measurement> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
