/*
 * Names the input layouts that the scene manager can switch.
 */
namespace ElleLia.Core.Input.Logic
{
    public enum InputLayout
    {
        UI,
        EQUIPMENT_SHORTCUT
    }
}
