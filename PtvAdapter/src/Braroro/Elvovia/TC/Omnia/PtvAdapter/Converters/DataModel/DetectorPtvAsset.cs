/*
 * Links a PTV detector id to a detector id and a system uid, with no JSON attributes.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    internal class DetectorPtvAsset : IExternalAsset
    {
        public string PtvDetectorId { get; set; }

        public string DetectorId { get; set; }

        public string SystemUid { get; set; }
    }
}
