/*
 * Identifies a simulation with its scenario and group ids; the int constructor sets only Id and
 * leaves the others at zero.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class SimulationRequest
    {
        public SimulationRequest() { }

        public SimulationRequest(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
        public int ScenarioId { get; set; }
        public int SimulationGroupsId { get; set; }
    }
}
