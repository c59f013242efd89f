/*
 * Settings for the plausibility task: an enabled flag, timer options, default thresholds, and two
 * integer values given in seconds.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
    public interface ITaskPlausabilityConfig
    {
        bool Enabled { get; }
        TimerOptions Timer { get; }
        ThresholdsDefault ThresholdsDefault { get; }
        int MaxMeasurementPeriodSeconds { get; }
        int ExpectedAggregationIntervalSeconds { get; }
    }
}
