/*
 * Read-only traffic state settings: a timer, an on/off flag, queues, two provider names and a
 * request log file path, plus ValidSampleTimes returning a start and end pair.
 */
using System;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    public interface ITrafficStateConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        string QmicProvider { get; }

        string ScatsProvider { get; }

        string LogRequestFile { get; }

        (DateTime start, DateTime end) ValidSampleTimes();
    }
}
