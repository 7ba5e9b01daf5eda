/*
 * Scene-level container that tracks its object containers and points the project at the player
 * object; Initialize runs the initialize step of the scene's managers.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Architecture.Logic
{
    public class SceneContainer : ElementsContainer, ISceneContainer
    {
        private readonly List<ObjectContainer> _objects = new List<ObjectContainer>();
        public ProjectContainer Project { get; }
        public IReadOnlyList<ObjectContainer> Objects => _objects;

        public SceneContainer(ProjectContainer p_project)
        {
            Project = p_project;
        }

        public void Initialize()
        {
            InitializeElements<ISceneContainer>();
        }

        /// <summary>
        /// Called from the ObjectContainer constructor; if several player-tagged objects are added,
        /// the last one becomes Project.Player.
        /// </summary>
        internal void AddObject(ObjectContainer p_object)
        {
            _objects.Add(p_object);
            if (p_object.IsPlayer)
                Project.Player = p_object;
        }
    }
}
