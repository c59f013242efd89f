/*
 * JSON entry for one interstage: the stage it goes from and to, a signalization object id and a
 * duration, all integers under these JSON names.
 */
using Newtonsoft.Json;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    internal class ControllerToPtvInterstageData : IInterstageData
    {
        [JsonProperty("InterstageFrom")]
        public int InterstageFrom { get; set; }
        [JsonProperty("InterstageTo")]
        public int InterstageTo { get; set; }
        [JsonProperty("SignalizationObjectID")]
        public int SignalizationObjectID { get; set; }
        [JsonProperty("InterstageDuration")]
        public int InterstageDuration { get; set; }
    }
}
