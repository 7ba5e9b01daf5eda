// Stand-in for UnityEngine (Unity engine core): Object with Unity-style null semantics, Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name = "";
        internal bool destroyed;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => _name;

        internal virtual void SetName(string value) => _name = value;

        public override string ToString() => name;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destruction happens at once and only for a GameObject; Unity defers it to the end of the
        /// frame and also accepts a component, which here fails the cast below.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            var go = (GameObject)obj;
            var all = new List<GameObject>();
            Collect(go.transform, all);
            foreach (var g in all)
            {
                foreach (var c in g.components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        CallOnDestroy(c);
                    }
                }
            }
            foreach (var g in all)
            {
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                }
                g.destroyed = true;
                GameObject.all.Remove(g);
            }
            go.transform.SetParent(null, true);
        }

        private static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (var child in t.children)
            {
                Collect(child, list);
            }
        }

        private static void CallOnDestroy(Component c)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = c.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod("OnDestroy", flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(c, null);
                    return;
                }
            }
        }

        /// <summary>
        /// The original must be a GameObject; Unity also clones a component (with its GameObject)
        /// and returns the copied component. Unlike Unity, no Awake or OnEnable runs on the clones.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var rootGo = original as GameObject;
            var copies = new List<Component>();
            var clone = CloneTree(rootGo, map, copies);
            clone.name = rootGo.name + "(Clone)";
            foreach (var c in copies)
            {
                Remap(c, map);
            }
            clone.transform.SetParent(parent, false);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<Component> copies)
        {
            var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            dst.SetActive(src.activeSelf);
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localEulerAngles = src.transform.localEulerAngles;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // The shallow copy takes every field, private and non-serialized ones included,
                // whereas Unity copies only serialized data into the clone. References into the
                // cloned tree are redirected later by Remap.
                var copy = (Component)c.MemberwiseClone();
                copy.go = dst;
                dst.components.Add(copy);
                map[c] = copy;
                copies.Add(copy);
            }
            foreach (var child in src.transform.children)
            {
                CloneTree(child.gameObject, map, copies).transform.SetParent(dst.transform, false);
            }
            return dst;
        }

        private static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = copy.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                foreach (var f in type.GetFields(flags))
                {
                    var value = f.GetValue(copy);
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(copy, null);
                    }
                    else if (value is Object o && map.TryGetValue(o, out var mapped))
                    {
                        f.SetValue(copy, mapped);
                    }
                    else if (value is Array arr && arr.Rank == 1 && IsObjectType(arr.GetType().GetElementType()))
                    {
                        var newArr = (Array)arr.Clone();
                        for (int i = 0; i < newArr.Length; i++)
                        {
                            if (newArr.GetValue(i) is Object e && map.TryGetValue(e, out var m))
                            {
                                newArr.SetValue(m, i);
                            }
                        }
                        f.SetValue(copy, newArr);
                    }
                }
            }
        }

        private static bool IsObjectType(Type t) => typeof(Object).IsAssignableFrom(t) || t.IsInterface || t == typeof(object);
    }
}
