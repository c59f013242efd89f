using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings shared by the measurement senders.
    /// </summary>
    public interface IMeasurementSenderConfig
    {
        /// <summary>
        /// Schedule for resending measurements from recovery; null turns recovery off.
        /// </summary>
        TimerOptions TimerRecovery { get; }
    }
}
