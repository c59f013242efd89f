/*
 * Settings tagged TrafficEventsTask: timer, enabled switch, queues, a nested RestClient-style
 * configuration and a force-delete-all flag.
 */
using System;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("TrafficEventsTask")]
    public class TrafficEventsConfig : ITrafficEventsConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string[] Queues { get; set; }

        public OmniaRestConfig OmniaRest { get; set; }

        public bool ForceDeleteAll { get; set; }

        /// <summary>
        /// Starts as an empty array, so readers see no endpoints rather than null unless null is
        /// assigned.
        /// </summary>
        public string[] AdditionalEndpoints { get; set; } = Array.Empty<string>();
    }
}
