/*
 * A measurement sample extended with an integer Id and a text description.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class KpiSample : MeasurementSample
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
