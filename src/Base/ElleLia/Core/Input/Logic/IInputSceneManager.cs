/*
 * Scene-level input contract exposing the two layouts and switching each one on or off by enum
 * value.
 */
namespace ElleLia.Core.Input.Logic
{
    public interface IInputSceneManager
    {
        EquipmentShortcutsInputLayout EquipmentShortcutsInputLayout { get; }
        UiInputLayout UiInputLayout { get; }

        void EnableLayout(InputLayout p_layout);
        void DisableLayout(InputLayout p_layout);
    }
}
