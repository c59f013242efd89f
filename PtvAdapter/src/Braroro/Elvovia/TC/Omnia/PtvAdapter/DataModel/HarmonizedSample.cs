/*
 * A measurement sample extended only with an integer Id.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class HarmonizedSample : MeasurementSample
    {
        public int Id { get; set; }
    }
}
