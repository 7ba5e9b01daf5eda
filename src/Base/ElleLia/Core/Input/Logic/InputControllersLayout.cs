/*
 * Base for input layouts: subclasses create controllers through Create, which records each one so
 * the whole set can be enabled or disabled at once.
 */
using System.Collections.Generic;

namespace ElleLia.Core.Input.Logic
{
    public abstract class InputControllersLayout
    {
        private readonly List<InputController> _controllers = new List<InputController>();

        protected InputController Create(string p_name, string p_binding)
        {
            InputController controller = new InputController(p_name, p_binding);
            _controllers.Add(controller);
            return controller;
        }

        /// <summary>
        /// New InputActions start disabled, so a layout's controllers fire only after this runs.
        /// </summary>
        public void Enable() => _controllers.ForEach(x => x.Action.Enable());

        public void Disable() => _controllers.ForEach(x => x.Action.Disable());
    }
}
