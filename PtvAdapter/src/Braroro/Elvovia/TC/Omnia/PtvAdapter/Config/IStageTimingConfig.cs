/*
 * Read-only settings for stage timing: a timer, an on/off flag, queue names and two
 * green-percentage strings.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    public interface IStageTimingConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        string GreenPercentageCountry { get; }

        string GreenPercentageNationalIdentifier { get; }
    }
}
