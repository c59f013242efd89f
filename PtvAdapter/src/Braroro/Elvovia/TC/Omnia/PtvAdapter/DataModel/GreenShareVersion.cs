using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel
{
    /// <summary>
    /// This serves as MOCK because we need SignalGroupId as a double key (beside ControllerId) to get the right version
    /// of the greenshare in mistic
    /// </summary>
    public sealed class GreenShareVersion : IEquatable<GreenShareVersion>
    {
        /// <summary>
        /// ControllerId and SignalGroupId together form the equality key; Version is ignored by
        /// Equals and GetHashCode.
        /// </summary>
        public string ControllerId { get; set; }
        public string SignalGroupId { get; set; }
        public int Version { get; set; }

        #region IEquatable

        public bool Equals(GreenShareVersion other)
        {
            // Also covers two null references.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance never equals null, whatever its ids.
            return other is not null && ControllerId == other.ControllerId && SignalGroupId == other.SignalGroupId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GreenShareVersion);
        }

        /// <summary>
        /// Hashes only the two key fields, matching Equals, so entries differing only in Version
        /// collide in a set or dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            // The multiply by 397 may overflow; unchecked lets it wrap instead of throwing.
            unchecked
            {
                int hashCode = 0;
                hashCode = (hashCode * 397) ^ (ControllerId?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (SignalGroupId?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        #endregion

        public override string ToString()
        {
            return $"{nameof(ControllerId)}:{ControllerId} {nameof(SignalGroupId)}:{SignalGroupId} {nameof(Version)}:{Version}";
        }
    }
}
