using System;
using System.Linq;
using TelroNia;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal static class Datex2Extensions
    {
        /// <summary>
        /// Returns all situations having records from the deserialized Harmonized document
        /// </summary>
        /// <param name="d2">Harmonized document</param>
        public static Situation[] GetSituations(this D2LogicalModel d2)
        {
            // A null document, a publication of another type or a null situation array all give an
            // empty array instead of null.
            if (!(d2?.payloadPublication is SituationPublication sp) || sp.situation == null)
            {
                return Array.Empty<Situation>();
            }

            // Situations without records are dropped, so callers can use situationRecord without a
            // null check.
            return sp.situation.Where(a => a.situationRecord != null).ToArray();
        }
    }
}
