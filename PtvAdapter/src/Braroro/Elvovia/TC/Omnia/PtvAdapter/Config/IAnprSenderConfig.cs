using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that collects plate observations from the queues and pushes them on
    /// a timer.
    /// </summary>
    public interface IAnprSenderConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        /// <summary>
        /// Maximum number of plates sent in a single request.
        /// </summary>
        int MaxPlatesToSend { get; }
    }
}
