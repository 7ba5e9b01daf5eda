/*
 * Input layout with a single controller for the left mouse button.
 */
namespace ElleLia.Core.Input.Logic
{
    public class UiInputLayout : InputControllersLayout
    {
        public InputController MouseLeftClick { get; }

        public UiInputLayout()
        {
            MouseLeftClick = Create("MouseLeftClick", "<Mouse>/leftButton");
        }
    }
}
