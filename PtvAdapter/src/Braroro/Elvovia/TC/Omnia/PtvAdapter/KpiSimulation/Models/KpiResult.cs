/*
 * One KPI value for a simulation at a start time, both raw and normalized.
 */
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models
{
    public class KpiResult
    {
        public int SimulationId { get; set; }
        
        public int KpiId { get; set; }

        public DateTime StartTime { get; set; }
        
        public double Value { get; set; }
        
        public double NormalizedValue { get; set; }

    }
}
