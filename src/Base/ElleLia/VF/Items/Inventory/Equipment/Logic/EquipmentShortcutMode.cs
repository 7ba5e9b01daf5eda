/*
 * Two-value enum in which USE is 0 and ASSIGN is 1, following declaration order.
 */
namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    public enum EquipmentShortcutMode
    {
        USE,
        ASSIGN
    }
}
