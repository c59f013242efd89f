/*
 * Describes one microsimulation as a plain property bag with no logic; MicroSimulationGroup keeps
 * a list of these.
 */
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// Microsimulation
    /// </summary>
    public class MicroSimulation
    {
        public string microSimulationId { get; set; }
        public int simuIdno { get; set; }
        public string description { get; set; }
        public int simulationPeriod { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Nullable, so a progress that is never set stays null, while
        /// MicroSimulationResult.progress is a plain double.
        /// </summary>
        public double? progress { get; set; }
        public DateTime createdOn { get; set; }
        public DateTime lastUpdate { get; set; }
    }
}
