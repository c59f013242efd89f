/*
 * Holds the outcome of processing one speed reduction event and a wrapper for a sequence of such
 * events.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events 
{
    using Braroro.Elvovia.TC.Libs.DataLayer;
    using System.Collections.Generic;
    using System.Linq;
    using Optima = TelroNia;
    internal class SpeedReductionEvtProcessResult 
    {
        /// <summary>
        /// Requires a non-empty CreatedEventId and no errors. A null Errors counts the same as an
        /// empty one, while DeletedEventIds plays no part.
        /// </summary>
        public bool Success => !string.IsNullOrEmpty(CreatedEventId) && (!Errors?.Any() ?? true);

        public OptimaStreetReference StreetReference { get; set; }

        public string CreatedEventId { get; set; }

        public IEnumerable<string> DeletedEventIds { get; set; }

        public IEnumerable<string> Errors { get; set; }
    }

    public class SpeedReductionEvts
    {
        public IEnumerable<SpeedReductionEvt> Evts { get; set; }
    }
}
