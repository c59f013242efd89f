using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that runs requested KPI simulations and stores their results.
    /// </summary>
    public interface IKpiSimulationConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }

        string[] Queues { get; }

        int RequestTask { get; }

        int RequestPeriod { get; }

        bool WriteKpis { get; }

        bool DumpLastSimulationGroupResult { get; }

        string[] SituationProvidersEndpoints { get; }

        /// <summary>
        /// Maps a strategy number to a subnetwork number.
        /// </summary>
        Dictionary<int, int> StrategySubnetworks { get; }

        bool WaitSimulationStatusCompleted { get; }

        bool AskSimulationGroupData { get; }
    }
}
