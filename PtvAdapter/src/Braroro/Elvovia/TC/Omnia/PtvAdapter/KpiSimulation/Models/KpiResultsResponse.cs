/*
 * Response shape that holds the list of KPI results.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models
{

    public class KpiResultsResponse
    {
        public KpiResult[] KpiResults { get; set; }
    }
}
