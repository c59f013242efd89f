/*
 * Request to run a list of micro simulations on one subnet, with a description.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    using System.Collections.Generic;

    public class RequestMicroSimulationCmd
    {
        public int subnetId { get; set; }
        public string description { get; set; }

        public List<MicroSimulation> microSimulations { get; set; }
    }
}
