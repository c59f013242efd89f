// Replaces the platform's asset-registry ("status map") client (not in the repo).
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Topology;

namespace Braroro.Elvovia.TC.Libs.StatusMap
{
    public interface IStatusMap
    {
        IAssetProvider Asset { get; }

        IArcProvider Arc { get; }
    }

    public interface IAssetProvider
    {
        /// <summary>The asset with this uid, or null.</summary>
        Asset Get(string uid);

        /// <summary>The asset with this id in another system, or null.</summary>
        Asset Get(AssetExternalKey key);

        bool TryGet(string uid, out Asset asset);

        bool Exists(string uid);

        IEnumerable<Asset> GetAll(AssetType type);
    }

    public interface IArcProvider
    {
        bool TryGet(string uid, out Arc arc);
    }
}
