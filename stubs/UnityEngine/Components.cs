// Stand-in for UnityEngine (Unity engine core): Component, MonoBehaviour, Transform and built-in components.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        internal override string GetName() => go.name;

        internal override void SetName(string value) => go.name = value;

        public T GetComponent<T>() => go.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        internal Transform()
        {
        }

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        /// <summary>
        /// worldPositionStays is ignored and localPosition is left as is, unlike Unity, which with
        /// true adjusts local values to keep the world position.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get; set; }

        public Vector3 localEulerAngles { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class Renderer : Component
    {
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

        public Material[] materials { get; set; } = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.all)
                {
                    if (go.activeInHierarchy && go.CompareTag("MainCamera"))
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public class Animator : Component
    {
        public void Rebind()
        {
        }

        /// <summary>
        /// Empty, unlike Unity's Animator.Update, which evaluates and applies the animation for
        /// deltaTime.
        /// </summary>
        public void Update(float deltaTime)
        {
        }
    }
}
