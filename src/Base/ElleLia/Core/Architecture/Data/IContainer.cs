/*
 * Contract for a registry that stores objects and finds them by type.
 */
namespace ElleLia.Core.Architecture.Data
{
    public interface IContainer
    {
        T GetElement<T>(bool p_required = false);
        void AddElement(object p_element);
    }
}
