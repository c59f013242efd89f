/*
 * Request body wrapper that holds the batch of speed-limit-deleted events.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class SpeedLimitDeletedEvts
    {
        public IEnumerable<SpeedLimitDeletedEvt> Evts { get; set; }
    }
}
