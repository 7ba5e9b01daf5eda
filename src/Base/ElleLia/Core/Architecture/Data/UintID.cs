/*
 * Serializable identifier wrapping one uint; equality, hashing and both comparison operators all
 * compare that single value, so equal IDs collide as dictionary keys as intended.
 */
using System;

namespace ElleLia.Core.Architecture.Data
{
    [Serializable]
    public struct UintID : IEquatable<UintID>
    {
        public uint Value;

        public UintID(uint p_value)
        {
            Value = p_value;
        }

        public bool Equals(UintID p_other) => Value == p_other.Value;
        public override bool Equals(object p_other) => p_other is UintID other && Equals(other);
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(UintID p_a, UintID p_b) => p_a.Equals(p_b);
        public static bool operator !=(UintID p_a, UintID p_b) => !p_a.Equals(p_b);
    }
}
