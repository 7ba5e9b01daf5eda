/*
 * Project-wide root holding the player's container and the database assets, wrapped for lookup by
 * type.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    public class ProjectContainer
    {
        public IObjectContainer Player { get; set; }
        public ProjectDatabases Databases { get; }

        public ProjectContainer(params ScriptableObject[] p_databases)
        {
            Databases = new ProjectDatabases(p_databases);
        }
    }
}
