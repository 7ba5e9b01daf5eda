/*
 * Lifecycle contract for managers bound to a container type.
 */
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    public interface ILogicManager<T> where T : IContainer
    {
        void InitializeElement();
        void DisposeElement();
    }
}
