/*
 * Describes one created simulation: its id, its group id, the IsBase flag, and the optional
 * strategy, action set and service level ids.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models
{

    public class KpiSimulationResponse
    {
        public bool IsBase { get; set; }
        public int SimulationId { get; set; }
        public int SimulationGroupId { get; set; }
        public int? StrategyId { get; set; }
        public int? ActionSetId { get; set; }
        public int? ServiceLevelId { get; set; }
    }

}
