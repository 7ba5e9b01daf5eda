// Stand-in for UnityEngine.InputSystem (Unity Input System package): InputAction and InputBinding.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private static readonly List<InputAction> all = new List<InputAction>();
        private readonly string _binding;

        public InputAction(string name = null, string binding = null)
        {
            _binding = binding;
            all.Add(this);
        }

        public bool enabled { get; private set; }

        public event Action<CallbackContext> performed;

        public struct CallbackContext
        {
        }

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        public string GetBindingDisplayString(InputBinding.DisplayStringOptions options = default)
        {
            if (string.IsNullOrEmpty(_binding))
            {
                return "";
            }
            var control = _binding.Substring(_binding.LastIndexOf('/') + 1);
            return control.Length == 0 ? control : char.ToUpperInvariant(control[0]) + control.Substring(1);
        }

        /// <summary>
        /// Has no counterpart in the Input System: it raises performed on each enabled action whose
        /// binding string equals the path exactly, where the package raises it from device input.
        /// </summary>
        public static bool Perform(string bindingPath)
        {
            bool fired = false;
            foreach (var a in all.ToArray())
            {
                if (a.enabled && a._binding == bindingPath)
                {
                    fired = true;
                    a.performed?.Invoke(new CallbackContext());
                }
            }
            return fired;
        }
    }

    public struct InputBinding
    {
        public enum DisplayStringOptions
        {
            DontIncludeInteractions
        }
    }
}
