/*
 * Describes one simulation in a KPI request: a scenario payload, optional action set, service
 * level and strategy ids, and a description.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models
{
    public class KpiSimulationRequestDetails
    {
        public string ScenarioPayload { get; set; }
        public int? ActionSetId { get; set; }
        public int? ServiceLevelId { get; set; }
        public int? StrategyId { get; set; }
        public string SimulationDescription { get; set; }
    }
}
