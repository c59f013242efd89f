/*
 * Rewrites the locations of situation records in place so they refer to external PTV arcs, looked
 * up by road number through the injected IArcMapper. SetSituationLocationToExternalArcs walks each
 * situation's records and calls SetLocation on each one. It then replaces the record array with
 * only those that came back non-null, and a record that throws is logged and dropped. Rerouting
 * records have their main itinerary and each indexed alternative route remapped and renumbered
 * from 1. Any other record must carry a linear whose road number maps to an arc, or it is removed.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelroNia;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks;
    using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
    using Braroro.Elvovia.TC.Libs.Abstractions.Logging;

    internal class SituationLocationMapper : ISituationLocationMapper
    {
        private readonly IArcMapper arcMapper;

        public SituationLocationMapper(IArcMapper arcMapper)
        {
            this.arcMapper = arcMapper;
        }

        public void SetSituationLocationToExternalArcs(IEnumerable<Situation> situations)
        {
            // Iterates over a snapshot array of the input sequence. Each situation object is still
            // changed in place, so the caller sees the new record arrays.
            foreach (var situation in situations.ToArray())
            {
                var lst = new List<SituationRecord>();
                foreach (var situationRecord in situation.situationRecord)
                {
                    // Failures are isolated per record, so one bad record does not stop the others
                    // in the same situation or later situations.
                    try
                    {
                        var sr = this.SetLocation(situationRecord);
                        if (sr != null)
                        {
                            lst.Add(sr);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error($"Error mapping situation record {situationRecord.id}", e);
                    }
                }

                // Replaces the record array even if it ends up empty, for example when none of
                // three records has a mappable road number.
                situation.situationRecord = lst.ToArray();
            }
        }

        /// <summary>
        /// Returns null when the location is no linear with a road number or the road number has no
        /// external arc. Callers treat that as "skip this location".
        /// </summary>
        private ArcLinearResult GetArcLinear(Linear linear)
        {
            var roadNumber = linear?.linearWithinLinearElement?.linearElement?.roadNumber;
            var arcPtv = roadNumber == null ? null : this.arcMapper.GetExternalArc(roadNumber);
            if (arcPtv == null)
            {
                Logger.Debug($"Cannot map arc {roadNumber}");
                return null;
            }

            // Builds a new linear from the PTV arc id and its from-node; only this local variable
            // is replaced, and the caller's location is untouched.
            linear = new Linear(new PtvDataModels.Xsd.Classes.StreetLocationTDETemplate(arcPtv.PtvId, arcPtv.FromNode));
            return new ArcLinearResult { Linear = linear, ArcPtv = arcPtv };
        }

        private SituationRecord SetLocation(SituationRecord situationRecord)
        {
            if (situationRecord is ReroutingManagement reroute)
            {
                // A rerouting record whose groupOfLocations is not an ItineraryByIndexedLocations
                // leaves gol null, so the loop throws. The catch in
                // SetSituationLocationToExternalArcs then logs that record and leaves it out.
                var gol = reroute.groupOfLocations as ItineraryByIndexedLocations;
                var lst = new List<_LocationContainedInItinerary>();
                ArcLinearResult prevArc = null;
                foreach (var loc in gol.locationContainedInItinerary)
                {
                    var alr = this.GetArcLinear(loc.location as Linear);
                    // Unmapped locations are skipped, and a location is also skipped when
                    // ArcLinearResult.Equals reports it equal to the last kept one. Any run of
                    // consecutive equal results therefore collapses to its first entry.
                    if (alr != null && !alr.Equals(prevArc))
                    {
                        loc.location = alr.Linear;
                        // Indexes are reassigned densely from the kept list. For example, three
                        // locations with the middle one unmapped end up indexed 1 and 2.
                        loc.index = lst.Count + 1;
                        lst.Add(loc);
                        prevArc = alr;
                    }
                }

                gol.locationContainedInItinerary = lst.ToArray();

                // A null alternativeRoute array is treated as empty, and alternatives of any other
                // GroupOfLocations type are left unchanged.
                foreach (var alternativeRoute in reroute.alternativeRoute ?? Array.Empty<GroupOfLocations>())
                {
                    if (alternativeRoute is ItineraryByIndexedLocations alternativeGOL)
                    {
                        ArcLinearResult pa = null;
                        var lstNew = new List<_LocationContainedInItinerary>();
                        foreach (var loc in alternativeGOL.locationContainedInItinerary)
                        {
                            var alr = this.GetArcLinear(loc.location as Linear);
                            if (alr != null && !alr.Equals(pa))
                            {
                                loc.location = alr.Linear;
                                loc.index = lstNew.Count + 1;
                                lstNew.Add(loc);
                                pa = alr;
                            }

                        }

                        alternativeGOL.locationContainedInItinerary = lstNew.ToArray();
                    }
                }
            }
            else
            {
                // Only a Linear whose linearElement carries a non-null road number goes on;
                // anything else drops the record by returning null.
                if (!(situationRecord.groupOfLocations is Linear { linearWithinLinearElement: { linearElement: { roadNumber: { } } } } linear))
                {
                    return null;
                }

                var arcLinear = this.GetArcLinear(linear);
                if (arcLinear == null)
                {
                    return null;
                }

                // Replaces the original linear with an unordered group holding just the mapped PTV
                // linear.
                situationRecord.groupOfLocations = new NonOrderedLocationGroupByList
                {
                    locationContainedInGroup = new Location[]
                    {
                        arcLinear.Linear
                    }
                };
            }

            // Rerouting records are returned even when every itinerary location was dropped; only
            // non-rerouting records can come back null.
            return situationRecord;
        }
    }
}
