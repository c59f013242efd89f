// Replaces the platform's sample model (not in the repo).
using System;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Libs.DataModels
{
    /// <summary>What a sample measures; stored by number, so new values go last.</summary>
    public enum SampleType
    {
        Flow,
        Counter,
        Occupancy,
        Speed,
        TrafficData,
        TrafficFlowType,
        Time,
        Volume,
        SpatialVolume,
        TrafficFlow,
        TravelTime,
        SpeedKmH,
        VehicleCount,
        VehicleCountPerHundredMeter,
        QueueInflux,
        LaneFlow,
        LaneCapacity,
        Propagation,
        PreviousQueue,
        Evaluation,
        VehicleNumber,
        StorageSpace,
        HeadOfQueueState,
        QueueCalibration,
        FlowRate,
        VehicleId,
        Phase,
        Cycle,
        GreenShare,
        ArcTravelTime,
        ArcDensity,
        ArcFlow,
        ArcSpeed,
    }

    public enum SampleUnitType
    {
        VehiclePerHour,
        MetersPerSecond,
        CarsPerHour,
        CarsPerKilometer,
        KiloMeterPerHour,
        Count,
        Seconds,
        SpeedKmH,
        VehicleCount,
        VehicleCountPerHundredMeter,
        None,
        Meter,
        Percent,
        Vehicles,
        Kmh,
    }

    public enum DataSourceType
    {
        Human,
        Machine,
        Calculated,
        Measured,
        Omnia,
        PtvShortTermOptimum,
        PtvShortTermRealTimeForecast,
        PtvShortTermBase,
        Simulator,
        BalanceOutputTime,
        Measurement,
    }

    /// <summary>
    /// One measured value.
    /// </summary>
    public class Sample
    {
        public DateTime SampleTime { get; set; }

        /// <summary>Length of the measuring period in seconds.</summary>
        public int Period { get; set; }

        public object Value { get; set; }

        public int? Accuracy { get; set; }

        public SampleTypeInfo Type { get; set; }

        public DataSource Origin { get; set; }

        public List<Parameter> Parameters { get; set; }
    }

    /// <summary>
    /// A named value attached to a sample.
    /// </summary>
    public class Parameter
    {
        public Parameter()
        {
        }

        public Parameter(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public object Value { get; set; }
    }

    /// <summary>Keys of sample parameters.</summary>
    public static class ParameterNames
    {
        public const string StepIndex = "StepIndex";

        public const string SimulationId = "SimulationId";
    }

    /// <summary>Sample parameters keyed by number.</summary>
    public enum ParameterType
    {
        StepIndex,
    }

    public enum SimulationStatus
    {
        Started,
        Running,
        Completed,
        Ready,
        Error,
    }

    /// <summary>
    /// What a sample measures and in which unit; equal when both are.
    /// </summary>
    public class SampleTypeInfo : IEquatable<SampleTypeInfo>
    {
        public SampleTypeInfo()
        {
        }

        public SampleTypeInfo(SampleType type, SampleUnitType unit)
        {
            Type = type;
            Unit = unit;
        }

        public SampleType Type { get; set; }

        public SampleUnitType Unit { get; set; }

        public bool Equals(SampleTypeInfo other) => other != null && other.Type == Type && other.Unit == Unit;

        public override bool Equals(object obj) => Equals(obj as SampleTypeInfo);

        public override int GetHashCode() => HashCode.Combine(Type, Unit);
    }

    /// <summary>
    /// Who produced a sample.
    /// </summary>
    public class DataSource
    {
        public DataSource()
        {
        }

        public DataSource(DataSourceType type, string owner)
        {
            Type = type;
            Owner = owner;
        }

        public DataSourceType Type { get; set; }

        public string Owner { get; set; }
    }
}
