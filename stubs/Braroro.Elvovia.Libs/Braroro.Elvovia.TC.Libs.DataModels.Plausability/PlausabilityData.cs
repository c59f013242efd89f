// Replaces the platform's plausibility-table row (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.DataModels.Plausability
{
    /// <summary>
    /// A period in which a detector's data is implausible for a reason; open while <see cref="EndTime"/> is null.
    /// </summary>
    public class PlausabilityData
    {
        public int Id { get; set; }

        public int DetectorID { get; set; }

        public int ReasonID { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime LastUpdateTime { get; set; }

        public DateTime? EndTime { get; set; }

        public int CountLastZeros { get; set; }
    }
}
