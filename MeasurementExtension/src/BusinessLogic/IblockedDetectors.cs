/*
 * Exposes one read-only property holding a list of detector strings.
 */
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
    public interface IblockedDetectors
    {
        List<string> Detectors { get; }
    }
}
