/*
 * Holds one set of twenty nullable key performance figures as plain settable properties with no
 * behaviour; MicroSimulationResult carries an instance of it in its kpis property.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// The KPIs in themselves
    /// </summary>
    public class Kpis
    {
        /// <summary>
        /// Each name joins a measure (Delay, Stops or Speed), a Tot or Avg part and a Max, Min, Avg
        /// or StD suffix, and Speed appears only with Avg. Every value is nullable, so a figure
        /// that is never set stays null rather than 0.
        /// </summary>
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
    }
}
