/*
 * Contract for publishing measurements from a collection; the call returns nothing and reports no
 * result.
 */
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
    public interface ITrafficCountToTrafficFlowExtension
    {
        void SendTrafficCountWithFlow(MeasurementCollection measurementCollection);
    }
}
