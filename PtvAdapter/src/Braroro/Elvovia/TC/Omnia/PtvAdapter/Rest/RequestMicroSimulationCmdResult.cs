/*
 * Result of a micro simulation request, echoing the subnet, description and simulations, and
 * adding a string group id and simgIdno.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    using System.Collections.Generic;

    public class RequestMicroSimulationCmdResult
    {
        public string microSimulationGroupId { get; set; }

        public int simgIdno { get; set; }
        public int subnetId { get; set; }
        public string description { get; set; }

        public List<MicroSimulation> microSimulations { get; set; }
    }
}
