/*
 * Reports one microsimulation's identity, status and progress together with its reliability and
 * KPI figures, as plain properties with no behaviour.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// Result of a microsimulation
    /// </summary>
    public class MicroSimulationResult
    {
        public string microSimulationId { get; set; }
        public int simuIdno { get; set; }
        public int subnetId { get; set; }
        public string description { get; set; }
        public int simulationPeriod { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Not nullable, so a value that is never set reads as 0 and cannot be told apart from real
        /// zero progress.
        /// </summary>
        public double progress { get; set; }
        public Reliability reliability { get; set; }
        /// <summary>
        /// Null until a Kpis instance is assigned.
        /// </summary>
        public Kpis kpis { get; set; }
    }
}
