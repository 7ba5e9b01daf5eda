/*
 * Copies stat modifier references, rebuilding each StatisticModifier from its Value while reusing
 * StatID; null input yields an empty array.
 */
using System;
using System.Linq;
using ElleLia.Core.Statistics.Data;

namespace ElleLia.VF.Items.Data
{
    public static class ItemsUtils
    {
        public static StatModifiersReference[] CopyStatModifiers(StatModifiersReference[] p_modifiers)
        {
            return p_modifiers?.Select(x => new StatModifiersReference(x.StatID,
                x.Modifiers.Select(m => new StatisticModifier(m.Value)).ToArray())).ToArray()
                ?? Array.Empty<StatModifiersReference>();
        }
    }
}
