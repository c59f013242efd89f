using System;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that polls harmonized measurements and sends them to the queues.
    /// </summary>
    public interface IHarmonizedConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string QueueRealTime { get; }

        string QueueRecovery { get; }

        string LogResponseFile { get; }

        string LogResponseTimesFile { get; }

        /// <summary>
        /// Gives the request time and the interval to request; the interval values are null when
        /// interval specification is disabled.
        /// </summary>
        (DateTime requestTime, DateTime? intervalStart, DateTime? intervalEnd, DateTime? intervalWhenRequestMade) GetRequestInterval();
    }
}
