/*
 * Names only the arc whose speed-limit records should be removed.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class SpeedLimitDeletedEvt
    {
        public OptimaStreetReference StreetReference { get; set; }
    }
}
