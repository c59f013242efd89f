using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that reads the short-term forecasts of each simulation and writes the
    /// base KPIs.
    /// </summary>
    public interface IShortTermForecastsConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string QueueAssigned { get; }

        string QueueRealTime { get; }

        string QueueRecovery { get; }

        string QueueSimulated { get; }

        string LogResponseFile { get; }

        int RequestTaskShortTermForecasts { get; }

        int RequestPeriod { get; }

        int MillisecondsToWaitToAskKPI { get; }

        /// <summary>
        /// Optional schedule for writing the base KPIs; null turns it off.
        /// </summary>
        TimerOptions TimerWriteKpi { get; }
    }
}
