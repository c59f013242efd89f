// Replaces the platform's PTV arc mapping (not in the repo), over the status map's arc assets.
using System.Collections.Generic;
using System.Linq;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.TC.Omnia.PtvArcMapping
{
    /// <summary>A PTV street in its direction: the street id and the node it starts from.</summary>
    public class ArcPtv
    {
        public int PtvId { get; set; }

        public int FromNode { get; set; }
    }

    public interface IArcMapper
    {
        /// <summary>The internal arcs of a PTV street and from-node; a single null entry when there is none.</summary>
        IReadOnlyList<Asset> GetInternalArc(long ptvStreetId, long ptvFromNodeId);

        /// <summary>The PTV street of an internal arc's external id, or null.</summary>
        ArcPtv GetExternalArc(string externalArcId);

        bool TryGetExternalArc(string externalArcId, out ArcPtv arcPtv);
    }

    /// <summary>
    /// An arc asset's ExternalId is a direction digit followed by the PTV street id ("1" + 1234), and its
    /// "NodeVendorFrom" parameter is the PTV node the street starts from.
    /// </summary>
    public class ArcMapper : IArcMapper
    {
        private readonly IStatusMap statusMap;

        public ArcMapper(IStatusMap statusMap)
        {
            this.statusMap = statusMap;
        }

        public IReadOnlyList<Asset> GetInternalArc(long ptvStreetId, long ptvFromNodeId)
        {
            var arcs = statusMap.Asset.GetAll(AssetType.Arc)
                .Where(a => ToPtv(a) is ArcPtv ptv && ptv.PtvId == ptvStreetId && ptv.FromNode == ptvFromNodeId)
                .ToList();
            return arcs.Count > 0 ? arcs : new Asset[] { null };
        }

        public ArcPtv GetExternalArc(string externalArcId)
            => ToPtv(statusMap.Asset.GetAll(AssetType.Arc).FirstOrDefault(a => a.ExternalId == externalArcId));

        public bool TryGetExternalArc(string externalArcId, out ArcPtv arcPtv) => (arcPtv = GetExternalArc(externalArcId)) != null;

        private static ArcPtv ToPtv(Asset arc)
        {
            return arc?.ExternalId?.Length > 1
                && int.TryParse(arc.ExternalId.Substring(1), out var street)
                && int.TryParse(arc.GetParameter("NodeVendorFrom")?.ToString(), out var node)
                ? new ArcPtv { PtvId = street, FromNode = node }
                : null;
        }
    }

    public static class PtvArcMappingRegistrationExtensions
    {
        public static void UsePtvArcMapping(this DependencyFactoryBase factory) => factory.Services.AddSingleton<IArcMapper, ArcMapper>();
    }
}
