/*
 * Maps the given situations' locations onto external arcs; the method returns nothing.
 */
using System.Collections.Generic;
using TelroNia;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters
{
    internal interface ISituationLocationMapper
    {
        void SetSituationLocationToExternalArcs(
            IEnumerable<Situation> situations);
    }
}
