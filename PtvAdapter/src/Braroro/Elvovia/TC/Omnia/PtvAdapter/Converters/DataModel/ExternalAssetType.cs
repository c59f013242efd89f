/*
 * Kinds of external asset that IPtvScatsConverter.GetInternalAsset takes alongside a PTV asset id.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    internal enum ExternalAssetType
    {
        SignalGroup,

        Controller,

        Detector,
    }
}
