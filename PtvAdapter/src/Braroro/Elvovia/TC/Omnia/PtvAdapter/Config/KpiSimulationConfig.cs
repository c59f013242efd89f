/*
 * Settings tagged KpiSimulationTask: timer, enabled switch, queues and a push-scenario log
 * setting. It also holds a request task count and period, and an integer-to-integer strategy
 * subnetwork table. Flags control writing KPIs, dumping the last simulation group result, waiting
 * for completed simulation status and asking for simulation group data, alongside situation
 * provider endpoints.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("KpiSimulationTask")]
    public class KpiSimulationConfig : IKpiSimulationConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string LogPushScenario { get; set; }

        public string[] Queues { get; set; }

        public int RequestTask { get; set; }

        public int RequestPeriod { get; set; }

        public bool WriteKpis { get; set; }

        public bool DumpLastSimulationGroupResult { get; set; }

        public string[] SituationProvidersEndpoints { get; set; }

        public Dictionary< int, int> StrategySubnetworks { get; set; }

        public bool WaitSimulationStatusCompleted { get; set; }

        public bool AskSimulationGroupData { get; set; }
    }
}
