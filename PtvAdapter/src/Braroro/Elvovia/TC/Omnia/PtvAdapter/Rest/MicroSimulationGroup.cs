/*
 * Gathers microsimulations under one group identifier and subnet, as plain settable properties
 * with no logic.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// Microsimulation group containing a list of microsimulations
    /// </summary>
    public class MicroSimulationGroup
    {
        public string microSimulationGroupId { get; set; }
        public int simgIdno { get; set; }
        public int subnetId { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until assigned, and callers must check for null
        /// before iterating.
        /// </summary>
        public List<MicroSimulation> microSimulations { get; set; }
    }
}
