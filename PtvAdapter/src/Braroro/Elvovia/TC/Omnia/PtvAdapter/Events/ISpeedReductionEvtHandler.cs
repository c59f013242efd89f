/*
 * Asynchronous batch handlers for speed reduction events and speed limit deletions, each returning
 * a collection of its own result type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal interface ISpeedReductionEvtHandler
    {
        Task<IEnumerable<SpeedReductionEvtProcessResult>> ProcessSpeedReductionEvt(IEnumerable<SpeedReductionEvt> evts);
        Task<IEnumerable<SpeedLimitDeletedEvtProcessResult>> ProcessSpeedLimitDeletedEvt(IEnumerable<SpeedLimitDeletedEvt> evts);
    }
}
