/*
 * Pairs a PtvSignalGroupId with a ScatsSignalGroupId from JSON. ToString prints both quoted, for
 * example PtvSignalGroupId='7' ScatsSignalGroupId='12'.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    using Newtonsoft.Json;

    internal class SignalGroupPtvAsset : IExternalAsset
    {
        [JsonProperty("PtvSignalGroupId")]
        public string PtvSignalGroupId { get; set; }

        [JsonProperty("ScatsSignalGroupId")]
        public string ScatsSignalGroupId { get; set; }

        public override string ToString()
        {
            return $"PtvSignalGroupId='{this.PtvSignalGroupId}' ScatsSignalGroupId='{this.ScatsSignalGroupId}'";
        }
    }
}
