/*
 * Mutable holder for a scenario simulation's payload, identifiers and description; the action set,
 * service level and strategy identifiers may be unset.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    class ScenarioSimulationContext
    {
        public string ScenarioPayload { get; set; }
        public int? ActionSetId { get; set; }
        public int? ServiceLevelId { get; set; }
        public int? StrategyId { get; set; }
        public string SimulationDescription { get; set; }
        public int SimulationId { get; set; }
        public int ScenarioId { get; set; }
    }
}
