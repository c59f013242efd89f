/*
 * A measurement sample with its own Id, marked Serializable for runtime serialization.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    [Serializable]
    public class TrafficStateSample : MeasurementSample
    {
        public int Id { get; set; }
    }
}
