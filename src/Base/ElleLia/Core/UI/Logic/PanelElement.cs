/*
 * Serializable handle to a transform inside a panel, used to find named children and to spawn
 * copies of a template under it.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElleLia.Core.UI.Logic
{
    [Serializable]
    public class PanelElement
    {
        [SerializeField] private Transform _transform;
        [SerializeField] private GameObject _runtimeElementTemplate;

        public Transform Transform => _transform;

        public T GetReference<T>(string p_name)
        {
            // Searches the transform itself and its descendants for the first exact name match; no
            // match throws InvalidOperationException, and a match without a T component gives
            // null.
            return _transform.GetComponentsInChildren<Transform>().First(x => x.name == p_name).GetComponent<T>();
        }

        public T[] GetAllReferencesOfType<T>()
        {
            return _transform.GetComponentsInChildren<T>();
        }

        public GameObject AddRuntimeElement()
        {
            return Object.Instantiate(_runtimeElementTemplate, _transform);
        }
    }
}
