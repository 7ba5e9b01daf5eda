namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    public enum EquipmentShortcutMode
    {
        EQUIP,
        ASSIGN
    }
}
