/*
 * Identifies a street arc by its street id and tail node. Handlers pass both values to every PTV
 * lookup and location builder.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    public class OptimaStreetReference
    {
        public OptimaStreetReference(string streetId, string tailStreetNode)
        {
            StreetId = streetId;
            TailStreetNode = tailStreetNode;
        }

        public string StreetId { get; set; }
        public string TailStreetNode { get; set; }
    }
}
