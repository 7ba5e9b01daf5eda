/*
 * Per-object container contract adding its scene, game object, gender and whether it is the
 * player.
 */
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.Core.Architecture.Data
{
    public interface IObjectContainer : IContainer
    {
        ISceneContainer Scene { get; }
        Gender Gender { get; }
        bool IsPlayer { get; }
        GameObject GameObject { get; }
    }
}
