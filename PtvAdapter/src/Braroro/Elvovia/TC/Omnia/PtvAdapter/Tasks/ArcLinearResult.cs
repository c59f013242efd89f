/*
 * Pairs a PTV arc with a TelroNia linear and gives the pair a value identity based on the arc
 * alone.
 */
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    public class ArcLinearResult
    {
        public ArcPtv ArcPtv { get; set; }
        public TelroNia.Linear Linear { get; set; }

        /// <summary>
        /// Results are equal when their arcs share PtvId and FromNode, and Linear is ignored.
        /// GetHashCode and ToString use the same two keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ArcLinearResult arcLinear &&
                   ArcPtv.PtvId == arcLinear.ArcPtv.PtvId &&
                   ArcPtv.FromNode == arcLinear.ArcPtv.FromNode;
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(ArcPtv.PtvId, ArcPtv.FromNode);
        }

        public override string ToString()
        {
            return $"{ArcPtv.PtvId};{ArcPtv.FromNode}";
        }
    }
}
