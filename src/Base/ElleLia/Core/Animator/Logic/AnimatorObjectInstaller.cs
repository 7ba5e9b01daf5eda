/*
 * Installs an animator manager on this object's container, using the Animator that
 * RequireComponent guarantees is present.
 */
using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.Core.Animator.Logic
{
    [RequireComponent(typeof(UnityEngine.Animator))]
    public class AnimatorObjectInstaller : ObjectContainerInstaller
    {
        public override void Install()
        {
            // The result need not be kept, because the base constructor registers the manager in
            // Container.
            new AnimatorObjectManager(Container, GetComponent<UnityEngine.Animator>());
        }
    }
}
