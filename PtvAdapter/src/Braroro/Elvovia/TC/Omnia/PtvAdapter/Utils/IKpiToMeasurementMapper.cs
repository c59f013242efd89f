/*
 * Maps one KPI result to a named tuple of KPI id, numeric value, measurement name and simulation
 * id.
 */
using TelroNia;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    internal interface IKpiToMeasurementMapper
    {
        (string KpiId, double Value, string MeasurementName, int SimulationId) Map(KpiResult kpi);
    }
}
