/*
 * Holds counts of simulation runs, warnings and errors, plus a reliability index.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    public class Reliability
    {
        public int numRunsWithKPIs { get; set; }
        public int numExpectedSimulationRuns { get; set; }
        public int numWarnings { get; set; }
        public int numErrors { get; set; }
        public double reliabilityIndex { get; set; }
    }

}
