// Replaces the platform's measurement model (not in the repo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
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

        /// <summary>The value of the first sample of this type, converted (also to a nullable type); the default when there is none.</summary>
        public T GetSampleValue<T>(SampleType type)
        {
            var value = Samples?.FirstOrDefault(s => s.Type?.Type == type)?.Value;
            return value == null ? default : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>The time of the first sample, else the measurement time.</summary>
        public DateTime GetSampleTime() => Samples?.FirstOrDefault()?.SampleTime ?? MeasurementTime;

        /// <summary>The "SimulationId" parameter of the first sample that has one.</summary>
        public int? GetSimulationId()
        {
            var value = Samples?.SelectMany(s => s.Parameters ?? new List<Parameter>())
                .FirstOrDefault(p => p.Key == ParameterNames.SimulationId)?.Value;
            return value == null ? null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }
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
