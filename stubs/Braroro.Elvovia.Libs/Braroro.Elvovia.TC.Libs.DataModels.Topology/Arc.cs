// Replaces the platform's road-network arc (not in the repo).
namespace Braroro.Elvovia.TC.Libs.DataModels.Topology
{
    /// <summary>A directed road section of the network.</summary>
    public class Arc
    {
        public string Uid { get; set; }

        /// <summary>The arc's id in the traffic model.</summary>
        public string ExternalId { get; set; }

        /// <summary>Length in metres.</summary>
        public float Length { get; set; }
    }
}
