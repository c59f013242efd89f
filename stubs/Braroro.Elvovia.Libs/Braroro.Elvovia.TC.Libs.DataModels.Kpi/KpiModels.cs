// Replaces the platform's KPI and simulation records (not in the repo).
using System;
using Newtonsoft.Json;

namespace Braroro.Elvovia.TC.Libs.DataModels.Kpi
{
    /// <summary>A simulation of a simulation group, by its id in the traffic model.</summary>
    public class Simulation
    {
        public int ExternalId { get; set; }

        public int GroupId { get; set; }

        public SimulationStatus Status { get; set; }

        public string Description { get; set; }

        public bool IsBase { get; set; }

        public DateTime? SimulationReadyDate { get; set; }

        public int? ActionSetId { get; set; }

        public int? StrategyId { get; set; }

        public int? ServiceLevelId { get; set; }

        public override string ToString() => JsonConvert.SerializeObject(this);
    }

    public class SimulationGroup
    {
        public int GroupId { get; set; }

        public string Description { get; set; }

        public DateTime StartTime { get; set; }
    }

    /// <summary>A KPI value of a simulation.</summary>
    public class KpiMeasurement
    {
        public int SimulationId { get; set; }

        public int SimulationGroupId { get; set; }

        public string ExternalId { get; set; }

        public string MeasurementName { get; set; }

        public DateTime MeasureTime { get; set; }

        public double Value { get; set; }

        public override string ToString() => JsonConvert.SerializeObject(this);
    }

    /// <summary>A KPI type: which measurement a KPI id gives.</summary>
    public class KpiType
    {
        public string ExternalId { get; set; }

        public string Type { get; set; }
    }

    /// <summary>The stored parameters of a response-plan strategy (written by the strategy editor).</summary>
    public class StrategyInfo
    {
        public int StrategyId { get; set; }

        public int ActionSetId { get; set; }

        public int ServiceLevelId { get; set; }

        public string JsonParameters { get; set; }
    }

    /// <summary>The microsimulation last requested for a strategy.</summary>
    public class StrategyMicrosim
    {
        public int StrategyId { get; set; }

        public string MicrosimulationId { get; set; }
    }
}
