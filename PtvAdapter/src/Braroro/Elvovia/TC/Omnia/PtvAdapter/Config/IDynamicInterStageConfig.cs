using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that turns controller stage statuses into interstage data pushes.
    /// </summary>
    public interface IDynamicInterStageConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        /// <summary>
        /// Stage data older than this many minutes before the newest status is removed.
        /// </summary>
        int TotalMinutesToCleanOldData { get; }

        bool WriteXMLPushFiles { get; }
    }
}
