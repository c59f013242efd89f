/*
 * Processes a batch of lane-opened events asynchronously, returning a collection of results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal interface ILaneOpenedEvtHandler
    {
        Task<IEnumerable<LaneOpenedEvtProcessResult>> ProcessLaneOpenedEvt(IEnumerable<LaneOpenedEvt> evts);
    }
}
