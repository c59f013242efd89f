/*
 * Outcome of a speed-limit deletion on one arc, with no created id.
 */
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal class SpeedLimitDeletedEvtProcessResult
    {
        /// <summary>
        /// True when no errors were recorded. Errors must be non-null, because Any is called on it
        /// directly.
        /// </summary>
        public bool Success => !Errors.Any();
        public OptimaStreetReference StreetReference { get; set; }
        public IEnumerable<string> DeletedEventIds { get; set; }
        public IEnumerable<string> Errors { get; set; }
    }
}
