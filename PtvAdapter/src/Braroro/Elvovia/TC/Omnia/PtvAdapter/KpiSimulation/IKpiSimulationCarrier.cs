/*
 * Runs KPI simulation requests asynchronously; DataInbound carries the same KpiSimulationEventArgs
 * type that ProcessKpiSimulation returns.
 */
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using System;
using System.Threading.Tasks;
using TelroNia;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    internal interface IKpiSimulationCarrier
    {
        event EventHandler<KpiSimulationEventArgs> DataInbound;

        Task<KpiSimulationEventArgs> ProcessKpiSimulation(KpiSimulationRequest kpiSimulationRequest);
    }
}
