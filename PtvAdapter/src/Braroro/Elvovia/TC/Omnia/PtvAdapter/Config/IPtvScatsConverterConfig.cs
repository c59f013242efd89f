using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the converter between internal assets and the forecasting service's ids.
    /// </summary>
    public interface IPtvScatsConverterConfig
    {
        /// <summary>
        /// Null leaves the cache expiry to the converter.
        /// </summary>
        int? LoadCacheExpirationMinutes { get; }

        string PtvSignalGroupLookUpTablePath { get; }

        string PtvControllerLookUpTablePath { get; }

        string ControllerToInterstageLookUpTablePath { get; }

        /// <summary>
        /// Builds the key of the controller asset with the given external id.
        /// </summary>
        AssetExternalKey AssetKey(string externalId);
    }
}
