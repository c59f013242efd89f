/*
 * Shared base implementing IMeasurementSample. It holds the float Value with its type and unit,
 * the timing and the ownership, and each subclass shown adds its own Id and extra fields.
 */
using System;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public abstract class MeasurementSample : IMeasurementSample
    {
        public string AssociatedAsset { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime SampleTime { get; set; }
        public int Period { get; set; }
        public int Accuracy { get; set; }
        public SampleType Type { get; set; }
        public SampleUnitType Unit { get; set; }
        public float Value { get; set; }
        public string Owner { get; set; }
    }
}
