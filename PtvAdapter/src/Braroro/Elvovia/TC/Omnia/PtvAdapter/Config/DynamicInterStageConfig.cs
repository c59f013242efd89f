/*
 * Settings tagged DynamicInterStageTask: a timer, an enabled switch, queue names, a minute count
 * for cleaning old data, and whether XML push files are written.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("DynamicInterStageTask")]
    public class DynamicInterStageConfig : IDynamicInterStageConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string[] Queues { get; set; }

        public int TotalMinutesToCleanOldData { get; set; }

        public bool WriteXMLPushFiles { get; set; }
    }
}
