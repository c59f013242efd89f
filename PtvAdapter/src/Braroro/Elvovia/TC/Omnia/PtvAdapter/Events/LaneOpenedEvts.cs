/*
 * Request body wrapper that holds the batch of lane-opened events under Evts.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class LaneOpenedEvts
    {
        public IEnumerable<LaneOpenedEvt> Evts { get; set; }
    }
}
