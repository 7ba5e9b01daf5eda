/*
 * Base registry for scene and object containers: managers and other elements are stored in
 * insertion order and found by type.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    public abstract class ElementsContainer : IContainer
    {
        private readonly List<object> _elements = new List<object>();
        public IReadOnlyList<object> Elements => _elements;

        public T GetElement<T>(bool p_required = false)
        {
            // The first registered element assignable to T wins; a missing required element is
            // logged, but default is still returned.
            T element = _elements.OfType<T>().FirstOrDefault();
            if (element == null && p_required)
                Debug.LogError($"[{this}] Required element {typeof(T).Name} is not registered!");

            return element;
        }

        public void AddElement(object p_element)
        {
            _elements.Add(p_element);
        }

        protected void InitializeElements<T>() where T : IContainer
        {
            // A snapshot is iterated so managers added during initialization do not break
            // enumeration; such managers are not initialized in this pass.
            foreach (ILogicManager<T> manager in _elements.OfType<ILogicManager<T>>().ToArray())
                manager.InitializeElement();
        }
    }
}
