/*
 * Settings tagged TrafficStateTask with a timer, enabled switch, queue names, two provider names
 * and a request log file. ValidSampleTimes derives from the timer the time window that samples
 * should fall in.
 */
using System;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("TrafficStateTask")]
    public class TrafficStateConfig : ITrafficStateConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string[] Queues { get; set; }
        public string QmicProvider { get; set; }
        public string ScatsProvider { get; set; }
        public string LogRequestFile { get; set; }

        /// <summary>
        /// The window ends one timer offset before now and spans exactly one timer interval, both
        /// taken as milliseconds. A zero offset makes the window end at the current time.
        /// </summary>
        public (DateTime start, DateTime end) ValidSampleTimes()
        {
            // Example: now 10:10, a 60000 ms offset and a 300000 ms interval give start = 10:04 and
            // end = 10:09.
            var start = Clock.Now.SubtractMilliseconds(this.Timer.GetOffSet() + this.Timer.GetInterval());
            var end = Clock.Now.SubtractMilliseconds(this.Timer.GetOffSet());
            return (start, end);
        }
    }
}
