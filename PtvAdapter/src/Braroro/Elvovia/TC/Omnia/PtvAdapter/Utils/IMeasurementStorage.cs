/*
 * Inserts a batch of measurements in one call, reporting success as a bool.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    public interface IMeasurementStorage
    {
        bool InsertMany(IReadOnlyCollection<Measurement> values);
    }
}
