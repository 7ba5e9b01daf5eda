/*
 * Input layout with eight shortcut controllers bound to the keyboard digit keys 1 to 8. Each one
 * is created through Create, so the layout's Enable and Disable switch all eight together, and
 * consumers subscribe to a shortcut's OnPerformed.
 */
namespace ElleLia.Core.Input.Logic
{
    public class EquipmentShortcutsInputLayout : InputControllersLayout
    {
        public InputController EquipmentShortcut1 { get; }
        public InputController EquipmentShortcut2 { get; }
        public InputController EquipmentShortcut3 { get; }
        public InputController EquipmentShortcut4 { get; }
        public InputController EquipmentShortcut5 { get; }
        public InputController EquipmentShortcut6 { get; }
        public InputController EquipmentShortcut7 { get; }
        public InputController EquipmentShortcut8 { get; }

        public EquipmentShortcutsInputLayout()
        {
            // Each name and binding string goes straight into a new InputAction, so editing a
            // binding here changes which key fires that shortcut.
            EquipmentShortcut1 = Create("EquipmentShortcut1", "<Keyboard>/1");
            EquipmentShortcut2 = Create("EquipmentShortcut2", "<Keyboard>/2");
            EquipmentShortcut3 = Create("EquipmentShortcut3", "<Keyboard>/3");
            EquipmentShortcut4 = Create("EquipmentShortcut4", "<Keyboard>/4");
            EquipmentShortcut5 = Create("EquipmentShortcut5", "<Keyboard>/5");
            EquipmentShortcut6 = Create("EquipmentShortcut6", "<Keyboard>/6");
            EquipmentShortcut7 = Create("EquipmentShortcut7", "<Keyboard>/7");
            EquipmentShortcut8 = Create("EquipmentShortcut8", "<Keyboard>/8");
        }
    }
}
