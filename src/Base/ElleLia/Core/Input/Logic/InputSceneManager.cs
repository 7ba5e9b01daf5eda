/*
 * Scene manager that owns one instance of each input layout and enables or disables them by enum
 * value.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Input.Logic
{
    public class InputSceneManager : LogicManager<ISceneContainer>, IInputSceneManager
    {
        public EquipmentShortcutsInputLayout EquipmentShortcutsInputLayout { get; } = new EquipmentShortcutsInputLayout();
        public UiInputLayout UiInputLayout { get; } = new UiInputLayout();

        public InputSceneManager(ISceneContainer p_container) : base(p_container)
        {
        }

        public void EnableLayout(InputLayout p_layout) => GetLayout(p_layout).Enable();

        public void DisableLayout(InputLayout p_layout) => GetLayout(p_layout).Disable();

        /// <summary>
        /// Only UI selects the UI layout; every other value, including an undefined one, selects
        /// the equipment shortcut layout.
        /// </summary>
        private InputControllersLayout GetLayout(InputLayout p_layout)
        {
            return p_layout == InputLayout.UI ? UiInputLayout : EquipmentShortcutsInputLayout;
        }
    }
}
