/*
 * Flat per-subnet summary of a micro-simulation, built by mapping a result or as a placeholder for
 * subnets without one. Its statistics are nullable so placeholder rows can leave them empty.
 */
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    public class MicroSimulationResultsDto
    {
        /// <summary>
        /// Stays null on placeholder rows, which carry only the subnet, status and time.
        /// </summary>
        public string microSimulationId { get; set; }
        public int subnetId { get; set; }
        public string status { get; set; }
        public double? DelayAvgMax { get; set; }
        public double? StopsAvgMax { get; set; }
        public double? DelayAvgStD { get; set; }
        public double? SpeedAvgAvg { get; set; }
        public double? SpeedAvgMin { get; set; }
        public double? StopsAvgStD { get; set; }
        public double? DelayTotStD { get; set; }
        public double? StopsTotStD { get; set; }
        public double? DelayTotMax { get; set; }
        public double? StopsTotMax { get; set; }
        public double? StopsAvgAvg { get; set; }
        public double? StopsAvgMin { get; set; }
        public double? DelayAvgAvg { get; set; }
        public double? DelayAvgMin { get; set; }
        public double? DelayTotAvg { get; set; }
        public double? StopsTotAvg { get; set; }
        public double? StopsTotMin { get; set; }
        public double? DelayTotMin { get; set; }
        public double? SpeedAvgMax { get; set; }
        public double? SpeedAvgStD { get; set; }
        /// <summary>
        /// Not filled by the mapper; the controller copies it from the group entry or sets the
        /// current local time.
        /// </summary>
        public DateTime LastUpdate { get; set; }
    }
}
