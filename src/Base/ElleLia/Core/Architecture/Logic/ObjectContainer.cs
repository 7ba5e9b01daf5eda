/*
 * Container for one game object: construction registers it with its scene, and Initialize runs
 * every ObjectContainerInstaller on the object, then initializes the managers they added.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.Core.Architecture.Logic
{
    public class ObjectContainer : ElementsContainer, IObjectContainer
    {
        public ISceneContainer Scene { get; }
        public GameObject GameObject { get; }
        public Gender Gender { get; }
        public bool IsPlayer => GameObject.CompareTag("Player");

        public ObjectContainer(SceneContainer p_scene, GameObject p_gameObject, Gender p_gender)
        {
            Scene = p_scene;
            GameObject = p_gameObject;
            Gender = p_gender;
            // GameObject must be set before this call, because the scene reads IsPlayer, which
            // reads the object's tag.
            p_scene.AddObject(this);
        }

        public void Initialize()
        {
            foreach (ObjectContainerInstaller installer in GameObject.GetComponents<ObjectContainerInstaller>())
            {
                // Container is assigned before Install, since installers pass it to the managers
                // they create.
                installer.Container = this;
                installer.Install();
            }

            InitializeElements<IObjectContainer>();
        }

        public override string ToString() => GameObject.name;
    }
}
