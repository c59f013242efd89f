// Replaces the platform's row of the simulated-prediction day tables (DAY_yyyyMMdd_D_SIM_ARC_15) (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.DataLayer.Mistic.Measuring
{
    /// <summary>
    /// One arc's simulated values at one time; filled from a measurement by the framework's mapping.
    /// </summary>
    public class MeasurementSimulatedPredictedBulkDto
    {
        public int Id_Arc { get; set; }

        public int? Id_Simulation { get; set; }

        public DateTime Measure_Time { get; set; }

        public double? Speed { get; set; }

        public double? Flow { get; set; }

        public double? Density { get; set; }

        public double? Travel_Time { get; set; }
    }
}
