/*
 * Settings tagged MeasurementSender, holding just one timer named for recovery, with no enabled
 * switch or queues.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("MeasurementSender")]
    public class MeasurementSenderConfig : IMeasurementSenderConfig
    {
        public TimerOptions TimerRecovery { get; set; }
    }
}
