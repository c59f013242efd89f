/*
 * Wraps a list of Subnetwork entries under the subnetworks property.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    using System.Collections.Generic;

    public class SubnetworkList
    {
        public List<Subnetwork> subnetworks { get; set; }
    }
}
