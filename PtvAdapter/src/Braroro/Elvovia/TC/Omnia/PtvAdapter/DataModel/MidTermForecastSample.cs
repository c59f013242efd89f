/*
 * A measurement sample extended with an Id and an integer Forecast.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class MidTermForecastSample : MeasurementSample
    {
        public int Id { get; set; }
        public int Forecast { get; set; }
    }
}
