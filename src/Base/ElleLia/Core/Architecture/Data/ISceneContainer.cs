/*
 * Scene-level container contract that also exposes the shared project container.
 */
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.Core.Architecture.Data
{
    public interface ISceneContainer : IContainer
    {
        ProjectContainer Project { get; }
    }
}
