/*
 * Records which car and which skin preset a preview shows, so previews can be compared by those
 * two values.
 */
using System;

namespace Customization {
    [Serializable]
    public class PreviewState {
        public CarID carID;
        public string skinPresetID;

        public static bool operator ==(PreviewState one, PreviewState other) {
            if (ReferenceEquals(one, other)) return true;
            // Two nulls already matched above; here a single null side makes the pair unequal.
            if (ReferenceEquals(one, null) || ReferenceEquals(other, null)) return false;
            return (one.carID == other.carID && one.skinPresetID == other.skinPresetID);
        }

        public static bool operator !=(PreviewState one, PreviewState other) {
            return !(one == other);
        }

        /// <summary>
        /// Equals and hashing keep the object defaults, following the instance rather than the two
        /// fields.
        /// </summary>
        public override bool Equals(object o) {
            return base.Equals(o);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
