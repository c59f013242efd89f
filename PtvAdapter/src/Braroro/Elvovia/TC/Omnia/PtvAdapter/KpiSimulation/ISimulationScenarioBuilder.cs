/*
 * Builds an Orca2Model scenario from a set of KPI external ids, situations and a description.
 */
using TelroNia;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    public interface ISimulationScenarioBuilder
    {
        Orca2Model BuildScenario(HashSet<int> kpiExternalIds, IEnumerable<Situation> situations, string scenarioDescription);
    }
}
