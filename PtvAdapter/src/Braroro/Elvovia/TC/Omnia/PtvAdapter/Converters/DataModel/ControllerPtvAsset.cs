/*
 * Pairs a PtvControllerId with a ScatsControllerId, both strings, read from JSON under these exact
 * property names.
 */
using Newtonsoft.Json;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    internal class ControllerPtvAsset : IExternalAsset
    {
        [JsonProperty("PtvControllerId")]
        public string PtvControllerId { get; set; }
        [JsonProperty("ScatsControllerId")]
        public string ScatsControllerId { get; set; }
    }
}
