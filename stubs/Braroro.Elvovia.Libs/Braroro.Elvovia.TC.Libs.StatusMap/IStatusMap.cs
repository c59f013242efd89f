// Replaces the platform's asset-registry ("status map") client (not in the repo).
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;

namespace Braroro.Elvovia.TC.Libs.StatusMap
{
    public interface IStatusMap
    {
        IAssetProvider Asset { get; }
    }

    public interface IAssetProvider
    {
        /// <summary>The asset with this uid, or null.</summary>
        Asset Get(string uid);

        IEnumerable<Asset> GetAll(AssetType type);
    }
}
