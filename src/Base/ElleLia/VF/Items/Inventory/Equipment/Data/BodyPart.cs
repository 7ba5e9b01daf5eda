/*
 * Bit-flag enum of covered body regions: members combine with bitwise OR, e.g. CHEST_1 | TORSO =
 * 17, and EMPTY (0) means none.
 */
using System;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Flags]
    public enum BodyPart
    {
        EMPTY = 0,
        CHEST_1 = 1 << 0,
        CHEST_2 = 1 << 1,
        SHOULDERS = 1 << 2,
        CHEST_3 = 1 << 3,
        TORSO = 1 << 4,
        ARMS_1 = 1 << 5,
        ARMS_2 = 1 << 6,
        ARMS_3 = 1 << 7,
        ARMS_4 = 1 << 8,
        ARMS_5 = 1 << 9,
        ARMS_6 = 1 << 10,
        LEGS_1 = 1 << 11,
        LEGS_2 = 1 << 12,
        LEGS_3 = 1 << 13,
    }
}
