/*
 * Reports the outcome for one arc: the created event id, the deleted event ids and any error
 * messages.
 */
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal class LaneOpenedEvtProcessResult
    {
        /// <summary>
        /// True only when an id was created and Errors is null or empty. A null Errors makes
        /// !Errors?.Any() null, which ?? turns into true.
        /// </summary>
        public bool Success => !string.IsNullOrEmpty(CreatedEventId) && (!Errors?.Any() ?? true);
        public OptimaStreetReference StreetReference { get; set; }
        public string CreatedEventId { get; set; }
        public IEnumerable<string> DeletedEventIds { get; set; }
        public IEnumerable<string> Errors { get; set; }
    }
}
