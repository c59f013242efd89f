/*
 * Bundles the samples taken for one asset at one UTC time; Samples starts as an empty list rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class AdapterMeasurement
    {
        public DateTime TimeUTC { get; set; }
        public string AssociatedAsset { get; set; }
        public IEnumerable<IMeasurementSample> Samples { get; set; } = new List<IMeasurementSample>();
    }
}
