/*
 * Holds the project's database assets and filters them by type on request.
 */
using System.Linq;
using UnityEngine;

namespace ElleLia.Core.Architecture.Logic
{
    public class ProjectDatabases
    {
        private readonly ScriptableObject[] _databases;

        public ProjectDatabases(ScriptableObject[] p_databases)
        {
            _databases = p_databases;
        }

        /// <summary>
        /// Keeps the given order and returns an empty array when none match.
        /// </summary>
        public T[] GetDatabasesOfType<T>() where T : ScriptableObject
        {
            return _databases.OfType<T>().ToArray();
        }
    }
}
