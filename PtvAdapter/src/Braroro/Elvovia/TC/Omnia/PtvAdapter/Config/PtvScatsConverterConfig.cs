/*
 * Settings tagged PtvScatsConverter: an optional cache expiry in minutes, the internal system uid,
 * and the paths of three lookup tables.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("PtvScatsConverter")]
    public class PtvScatsConverterConfig : IPtvScatsConverterConfig
    {
        public int? LoadCacheExpirationMinutes { get; set; }
        public string InternalSystemUid { get; set; }
        public string PtvSignalGroupLookUpTablePath { get; set; }
        public string PtvControllerLookUpTablePath { get; set; }
        public string ControllerToInterstageLookUpTablePath { get; set; }

        /// <summary>
        /// Builds a controller key from the given external id and the configured InternalSystemUid;
        /// the asset type is always Controller.
        /// </summary>
        public AssetExternalKey AssetKey( string externalId)
        {
            return new AssetExternalKey (externalId, this.InternalSystemUid, AssetType.Controller);
        }
    }
}
