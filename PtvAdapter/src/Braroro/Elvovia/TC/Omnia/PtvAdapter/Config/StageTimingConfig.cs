/*
 * Settings tagged StageTimingTask: timer, enabled switch and queue names, plus two green
 * percentage strings for a country and a national identifier.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("StageTimingTask")]
    public class StageTimingConfig : IStageTimingConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string[] Queues { get; set; }

        public string GreenPercentageCountry { get; set; }

        public string GreenPercentageNationalIdentifier { get; set; }
    }
}
