/*
 * Turns the converter's throwing lookup into a try pattern. Any exception from GetExternalAsset is
 * logged and becomes a null asset with a false result, so callers branch on the return value
 * instead of catching.
 */
using System;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    static class IPtvScatsConverterExtensions
    {
        public static bool TryGetExternalAsset<T>(this IPtvScatsConverter converter, string systemUid, string assetExternalId, out T asset) where T : class, IExternalAsset
        {
            try
            {
                //throws if not existing
                asset = converter.GetExternalAsset<T>(systemUid, assetExternalId);
                
            }
            catch (Exception e)
            {
                Logger.Error(e);
                asset = null;
            }

            // False also when the lookup returns null without throwing.
            return asset != null;

        }
    }
}
