using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that reads the mid-term forecasts once a day and sends them to the
    /// queues.
    /// </summary>
    public interface IMidTermForecastsConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string QueueRealTime { get; }

        string QueueRecovery { get; }

        string LogResponseFile { get; }

        int RequestPeriod { get; }

        /// <summary>
        /// Minute of the day from which the forecasts are requested.
        /// </summary>
        int DailyMinutesToRun { get; }

        int MinutesToAskPerRequest { get; }
    }
}
