/*
 * JSON record for one controller: a numeric PtvControllerId, a string ScatsControllerId and a list
 * of interstage entries. Unlike ControllerPtvAsset, the PTV id is an int here.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    internal class ControllerToPtvInterstage : IExternalAsset
    {
        [JsonProperty("PtvControllerId")]
        public int PtvControllerId { get; set; }
        [JsonProperty("ScatsControllerId")]
        public string ScatsControllerId { get; set; }
        [JsonProperty("InterstageData")]
        public List<ControllerToPtvInterstageData> InterstageData { get; set; }
    }
}
