/*
 * Converts a measurement sample into a new traffic record of the caller's type T. It fills in the
 * accuracy and a time window, sets one measured field chosen by the sample type, then hands the
 * record to the optional afterMap callback.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.PtvDataModels
{
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
    using TelroNia;
    using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
    using System;
    using Braroro.Elvovia.TC.Libs.DataModels;

    /// <summary>
    /// This class defines the DTO extensions
    /// </summary>
    public static class DtoExtensions
    {
        /// <summary>
        /// Maps a measurement sample to a traffic record
        /// </summary>
        public static T ToTraffic<T>(this IMeasurementSample sample, Action<T> afterMap) where T : _Traffic, new()
        {
            // The window ends at the sample time and starts Period earlier, both converted to
            // local time; for example, a sample at 10:05:00 with Period 300 covers 10:00:00 to
            // 10:05:00.
            var traffic = new T
            {
                accu = sample.Accuracy,
                accuSpecified = true,
                startTime = sample.SampleTime.SubtractSeconds(sample.Period).ToLocalTime(),
                startTimeSpecified = true,
                endTime = sample.SampleTime.ToLocalTime(),
                endTimeSpecified = true
            };

            // Each value is set together with its matching Specified flag, and an Occupancy sample
            // is stored in dens.
            switch (sample.Type)
            {
                case SampleType.Speed:
                    traffic.sped = sample.Value;
                    traffic.spedSpecified = true;
                    break;
                case SampleType.Flow:
                    traffic.flow = sample.Value;
                    traffic.flowSpecified = true;
                    break;
                case SampleType.Occupancy:
                    traffic.dens = sample.Value;
                    traffic.densSpecified = true;
                    break;
                // For any other sample type the method returns null without calling afterMap, so
                // callers must handle null.
                default:
                    return null;
            }

            afterMap?.Invoke(traffic);

            return traffic;
        }
    }
}
