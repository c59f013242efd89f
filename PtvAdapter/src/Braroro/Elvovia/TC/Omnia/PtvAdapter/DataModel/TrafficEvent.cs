/*
 * Pairs an integer Id with a free-text event string.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    public class TrafficEvent
    {
        public int Id { get; set; }
        public string Event { get; set; }
    }
}
