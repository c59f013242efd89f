using System.ComponentModel.DataAnnotations.Schema;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class ShortTermForecastSample : MeasurementSample
    {
        public int Id { get; set; }
        public int Forecast { get; set; }
        public bool IsAssigned { get; set; }
        public int StepIndex { get; set; }
        /// <summary>
        /// NotMapped keeps DaltavanArcId out of the persisted schema, so it survives only in memory.
        /// </summary>
        [NotMapped]
        public long DaltavanArcId { get; set; }
        /// <summary>
        /// Nullable: null when no simulation id is set.
        /// </summary>
        public int? SimulationId { get; set; }

        public ShortTermForecastSample()
        {
        }
    }
}
