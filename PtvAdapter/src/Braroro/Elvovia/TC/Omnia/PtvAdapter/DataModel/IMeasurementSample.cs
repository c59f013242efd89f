/*
 * One measured value tied to an asset, with creation and sample times, period, accuracy, type and
 * unit.
 */
using Braroro.Elvovia.TC.Libs.DataModels;
using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public interface IMeasurementSample
    {
        string AssociatedAsset { get; }

        DateTime CreationTime { get; }

        DateTime SampleTime { get; }

        int Period { get; }

        int Accuracy { get; }

        SampleType Type { get; }

        SampleUnitType Unit { get; }

        float Value { get; }

        /// <summary>
        /// Owner is the only settable member, so it can be filled in after creation.
        /// </summary>
        string Owner { get; set; }
    }
}
