/*
 * Bit flags for slot owners, where PLAYER | NPC (3) means both.
 */
using System;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Flags]
    public enum SlotType
    {
        PLAYER = 1 << 0,
        NPC = 1 << 1
    }
}
