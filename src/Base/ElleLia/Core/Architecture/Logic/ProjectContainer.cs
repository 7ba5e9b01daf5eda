using System.Linq;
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

    public class ProjectDatabases
    {
        private readonly ScriptableObject[] _databases;

        public ProjectDatabases(ScriptableObject[] p_databases)
        {
            _databases = p_databases;
        }

        public T[] GetDatabasesOfType<T>() where T : ScriptableObject
        {
            return _databases.OfType<T>().ToArray();
        }
    }
}
