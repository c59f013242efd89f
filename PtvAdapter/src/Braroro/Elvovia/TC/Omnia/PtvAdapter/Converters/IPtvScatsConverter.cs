/*
 * Converts between PTV and SCATS asset data: interstage data by controller id, an external asset
 * by system uid and external id, and an internal asset from a PTV id plus asset kind.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    internal interface IPtvScatsConverter
    {
        IEnumerable<T> GetInterstageData<T>(int controllerId)
            where T : IInterstageData;

        T GetExternalAsset<T>(string systemUid, string assetExternalId)
            where T : class, IExternalAsset;

        Asset GetInternalAsset(
            string ptvAssetId, ExternalAssetType type);
    }
}
