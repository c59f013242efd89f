/*
 * Carries a KPI simulation request to its handler and brings back either a result list or an error
 * message. The controller treats a non-null ErrorMessage as failure.
 */
using System;
using System.Collections.Generic;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation
{
    internal class KpiSimulationEventArgs: EventArgs
    {
        public KpiSimulationEventArgs(KpiSimulationRequest kpiSimulationRequest)
        {
            KpiSimulationRequest = kpiSimulationRequest;
        }

        public KpiSimulationRequest KpiSimulationRequest { get; }
        public List<KpiSimulationResponse> Result { get; set; }
        public string ErrorMessage { get; set; }
    }
}
