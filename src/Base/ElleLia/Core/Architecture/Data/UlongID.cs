/*
 * Serializable identifier built from two uints that are compared and hashed together, so both
 * halves must match for equality.
 */
using System;

namespace ElleLia.Core.Architecture.Data
{
    [Serializable]
    public struct UlongID : IEquatable<UlongID>
    {
        public uint Uint1;
        public uint Uint2;

        public UlongID(uint p_uint1, uint p_uint2)
        {
            Uint1 = p_uint1;
            Uint2 = p_uint2;
        }

        /// <summary>
        /// Uint1 gives the high eight hex digits and Uint2 the low eight; for example, 1 and 255
        /// give 0x00000001000000FF.
        /// </summary>
        public string ToHex() => $"0x{Uint1:X8}{Uint2:X8}";
        public override string ToString() => ToHex();
        public bool Equals(UlongID p_other) => Uint1 == p_other.Uint1 && Uint2 == p_other.Uint2;
        public override bool Equals(object p_other) => p_other is UlongID other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(Uint1, Uint2);
    }
}
