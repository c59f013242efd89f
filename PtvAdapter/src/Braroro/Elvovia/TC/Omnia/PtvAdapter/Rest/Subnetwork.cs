/*
 * One subnet, with its numeric id, name and description.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    public class Subnetwork
    {
        public int subnetId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }
}
