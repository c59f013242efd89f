namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Used toCarry the simulation received from the PTV_OPTIMA_API to the KPI Simulation API
    /// </summary>
    internal class KpiSimulationCarrier : IKpiSimulationCarrier
    {
        /// <summary>
        /// Occurs when [data inbound].
        /// </summary>
        public event EventHandler<KpiSimulationEventArgs> DataInbound;

        /// <summary>
        /// Processes the kpi simulation.
        /// </summary>
        /// <param name="kpiSimulationRequest">The kpi simulation request.</param>
        public async Task<KpiSimulationEventArgs> ProcessKpiSimulation(KpiSimulationRequest kpiSimulationRequest)
        {
            KpiSimulationEventArgs carrierEventArgs = new KpiSimulationEventArgs(kpiSimulationRequest);

            // Handlers run on a thread-pool thread; an exception from a handler surfaces through
            // the awaited task.
            return await Task.Run(() =>
            {
                // With no subscribers the args are still returned unchanged.
                DataInbound?.Invoke(this, carrierEventArgs);
                return carrierEventArgs;
            });

        }
    }
}
