/*
 * Holds a scenario id together with a list of KPI ids.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    public class CreateAndPushScenarioResult
    {
        public int ScenarioId { get; set; }
        public List<int> KpiIds { get; set; }
    }
}
