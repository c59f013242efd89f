/*
 * Maps between PTV street and node identifiers and arc assets in the status map. Arc assets are
 * loaded from the status map, keyed by ExternalId and held in a MemoryCache for six hours.
 * GetExternalArc turns an arc ExternalId into a PTV street id and from-node, and GetInternalArc
 * does the reverse by trying the two prefixed ExternalId forms of a street. A separate
 * PTV-to-TomTom match table is read from the match provider using the configured view, built
 * lazily under a lock and inverted on demand. Dispose clears both tables and disposes the cache.
 */
using Microsoft.Extensions.Caching.Memory;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.Optima.Topology;
using Braroro.Elvovia.TC.Libs.DataLayer.Optima.TomTom;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    /// <summary>
    /// Mapper implementation that searches and loads assets from the database
    /// </summary>
    internal class DatabaseArcMapper : IArcMapper, IDisposable
    {
        private readonly IStatusMap statusMap;
        private readonly IDatabaseArcMapperConfig config;
        /// <summary>
        /// Owned by this instance and disposed in Dispose; it holds only the arc dictionary under
        /// the key "arcs".
        /// </summary>
        private readonly MemoryCache memoryCache;
        private readonly IArcMatchProvider matchProvider;
        /// <summary>
        /// Serializes loading of the match table so concurrent first callers do not query the
        /// provider twice.
        /// </summary>
        private readonly object lockObj = new object();

        /// <summary>
        /// Built lazily through PtvToTomTomAssets: key is (Street, FromNode), value is
        /// (StreetTomtom, FromNodeTomtom).
        /// </summary>
        private Dictionary<(int, int), (string, string)> ptvToTomTomAssets = null;
        /// <summary>
        /// Built lazily through TomTomToPtvAssets as the exact inverse of ptvToTomTomAssets.
        /// </summary>
        private Dictionary<(string, string), (int, int)> tomTomToPtvAssets = null;

        public DatabaseArcMapper(IArcMatchProvider matchProvider, IStatusMap statusMap, IDatabaseArcMapperConfig config)
        {
            this.matchProvider = matchProvider ?? throw new ArgumentNullException(nameof(matchProvider));
            this.statusMap = statusMap ?? throw new ArgumentNullException(nameof(statusMap));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            memoryCache = new MemoryCache(new MemoryCacheOptions());
        }

        public ArcPtv GetExternalArc(string externalArcId)
        {
            var arcs = GetArcs();
            // Lookup uses the full ExternalId including its leading digit; an unknown id returns
            // null.
            Braroro.Elvovia.TC.Libs.DataModels.Asset arc = arcs.GetValueOrDefault(externalArcId);
            if (arc == null)
            {
                return null;
            }
            var nodeVendorFrom = arc?.GetParameterValue<string>("NodeVendorFrom");
            if (string.IsNullOrWhiteSpace(nodeVendorFrom))
            {
                return null;
            }
            // Drops the first character of ExternalId, e.g. "1123" becomes "123" and PtvId 123;
            // int.Parse throws if the rest or NodeVendorFrom is not an integer.
            var arcVendorIdToParse = arc.ExternalId.Substring(1, arc.ExternalId.Length - 1);
            return new ArcPtv()
            {
                PtvId = int.Parse(arcVendorIdToParse),
                FromNode = int.Parse(nodeVendorFrom)
            };
        }

        private Dictionary<string, Libs.DataModels.Asset> GetArcs()
        {
            if (!memoryCache.TryGetValue("arcs", out Dictionary<string, Libs.DataModels.Asset> arcs))
            {
                // Assets with a null or blank ExternalId are skipped; a duplicate ExternalId makes
                // ToDictionary throw, and nothing is cached.
                arcs = statusMap.Asset.GetAll(Libs.DataModels.AssetType.Arc).Where(a => !string.IsNullOrWhiteSpace(a?.ExternalId)).ToDictionary(a => a.ExternalId);
                // Absolute expiry: the first call after six hours reloads every arc from the
                // status map.
                memoryCache.Set("arcs", arcs, TimeSpan.FromHours(6));
                Logger.Info($"Arcs cache updated");
            }

            return arcs;
        }

        public Libs.DataModels.Topology.Arc GetInternalArc(int ptvStreetId, int ptvStreetFirstNodeId)
        {
            Libs.DataModels.Asset arc = null;
            try
            {
                var arcs = GetArcs();
                // We can have this arc as daltavan direct or reverse, GUID starts with 1 or 2
                var ptvDirectGuidArc = arcs.GetValueOrDefault($"1{ptvStreetId}");
                // Compares as strings, e.g. street 123 and node 45 match "1123" only if its
                // NodeVendorFrom is "45"; otherwise "2123" is tried against the same node.
                if (ptvDirectGuidArc?.GetParameter("NodeVendorFrom")?.ToString() == ptvStreetFirstNodeId.ToString())
                {
                    arc = ptvDirectGuidArc;
                }
                else
                {
                    var ptvReverseGuidArc = arcs.GetValueOrDefault($"2{ptvStreetId}");
                    if (ptvReverseGuidArc?.GetParameter("NodeVendorFrom")?.ToString() == ptvStreetFirstNodeId.ToString())
                    {
                        arc = ptvReverseGuidArc;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while loading or looking up are logged and yield a null result instead
                // of propagating.
                Logger.Error($"Error mapping arc ptvStreetId {ptvStreetId} ptvStreetFirstNodeId {ptvStreetFirstNodeId}", ex);
            }

            // Length is parsed outside the try block, so a missing or non-numeric Length parameter
            // throws to the caller.
            return arc == null ? null :
                 new Libs.DataModels.Topology.Arc()
                 {
                     ExternalId = arc.ExternalId,
                     Uid = arc.Uid,
                     SystemUid = arc.SystemUid,
                     Length = float.Parse(arc.GetParameter("Length").ToString())
                 };
        }

        private Dictionary<(int, int), (string, string)> LoadMatches()
        {
            lock (lockObj)
            {
                // Re-checks inside the lock so a second thread that waited reuses the table
                // already stored by the first.
                if (ptvToTomTomAssets != null)
                    return ptvToTomTomAssets;
                List<TomTomArcDto> arcMatches = matchProvider.Select(config.View);
                Logger.Info($"Load {arcMatches.Count} arc matches");
                // A duplicate (Street, FromNode) pair makes ToDictionary throw.
                return arcMatches.ToDictionary(a => (a.Street, a.FromNode), a => (a.StreetTomtom, a.FromNodeTomtom));
            }
        }

        public void Dispose()
        {
            ptvToTomTomAssets?.Clear();
            tomTomToPtvAssets?.Clear();
            ptvToTomTomAssets = null;
            tomTomToPtvAssets = null;
            memoryCache.Dispose();
        }

        private Dictionary<(int, int), (string, string)> PtvToTomTomAssets => ptvToTomTomAssets ?? (ptvToTomTomAssets = LoadMatches());

        /// <summary>
        /// Swaps keys and values of the forward table; two PTV pairs mapping to the same TomTom
        /// pair make ToDictionary throw.
        /// </summary>
        private Dictionary<(string, string), (int, int)> TomTomToPtvAssets => tomTomToPtvAssets ?? (tomTomToPtvAssets = PtvToTomTomAssets.ToDictionary(a => (a.Value.Item1, a.Value.Item2), a => (a.Key.Item1, a.Key.Item2)));

    }
}
