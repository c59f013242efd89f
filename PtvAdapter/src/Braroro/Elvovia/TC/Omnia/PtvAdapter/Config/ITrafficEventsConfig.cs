/*
 * Read-only settings for traffic events: a timer, an on/off flag, queues, an Omnia REST block, a
 * delete-all flag and extra endpoints.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    public interface ITrafficEventsConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        OmniaRestConfig OmniaRest { get; }

        bool ForceDeleteAll { get; }

        string[] AdditionalEndpoints { get; }

    }
}
