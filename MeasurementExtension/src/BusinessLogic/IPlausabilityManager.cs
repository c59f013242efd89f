/*
 * Declares two asynchronous plausibility operations. One checks a received measurement collection.
 * The other takes no arguments and sets gap and consecutive-zero values. Both return a Task, so
 * callers await them to know when the work has finished.
 */
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.Omnia;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic.ENums;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
    public interface IPlausabilityManager
    {
        Task CheckPlausabilityAsync(MeasurementCollection measurementCollection);
        Task SetPlausabilityGapAndConsecutiveZerosAsync();
    }
}
