/*
 * Wraps one InputAction with a single binding and forwards its performed phase to a parameterless
 * event.
 */
using System;
using UnityEngine.InputSystem;

namespace ElleLia.Core.Input.Logic
{
    public class InputController
    {
        public InputAction Action { get; }

        public event Action OnPerformed;

        public InputController(string p_name, string p_binding)
        {
            Action = new InputAction(p_name, p_binding);
            // The event is read when the action fires, so subscribers added later still receive
            // it.
            Action.performed += _ => OnPerformed?.Invoke();
        }
    }
}
