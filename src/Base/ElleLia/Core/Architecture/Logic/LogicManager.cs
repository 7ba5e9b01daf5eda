/*
 * Base for managers: the constructor stores the container and registers the manager in it, so
 * creating one makes it findable by type.
 */
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    public abstract class LogicManager<T> : ILogicManager<T> where T : IContainer
    {
        protected readonly T _container;
        public T Container => _container;

        protected LogicManager(T p_container)
        {
            _container = p_container;
            _container.AddElement(this);
        }

        /// <summary>
        /// Empty defaults; a subclass that lists the interface again can supply its own public
        /// versions instead.
        /// </summary>
        void ILogicManager<T>.InitializeElement() { }
        void ILogicManager<T>.DisposeElement() { }
    }
}
