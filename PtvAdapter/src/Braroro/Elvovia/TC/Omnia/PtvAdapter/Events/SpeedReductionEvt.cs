/*
 * One speed-limit report for an arc, carrying the maximum speed to publish.
 */
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class SpeedReductionEvt
    {
        public OptimaStreetReference StreetReference { get; set; }
        public int MaxSpeed { get; set; }
        public DateTime StartDate { get; set; }
    }
}
