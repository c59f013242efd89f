/*
 * Carries one lane report for a street arc: whether every lane is open and, if not, how many lanes
 * remain operational.
 */
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class LaneOpenedEvt
    {
        public OptimaStreetReference StreetReference { get; set; }
        public DateTime StartDate { get; set; }
        public bool AllOpened { get; set; }
        public int NumberOfOperationalLanes { get; set; }
    }
}
