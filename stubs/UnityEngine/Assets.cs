// Stand-in for UnityEngine (Unity engine core): asset types ScriptableObject, Sprite, Material, AnimationClip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = "" };
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => _floats[name] = value;

        public float GetFloat(string name) => _floats.TryGetValue(name, out var v) ? v : 0f;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
