/*
 * Request to run a group of KPI simulations: one entry per simulation, all under a shared group
 * description.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models
{
    public class KpiSimulationRequest
    {
        public string SimulationGroupDescription { get; set; }
        public KpiSimulationRequestDetails[] Simulations { get; set; }
    }
}
