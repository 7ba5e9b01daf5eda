// Stand-in for UnityEngine (Unity engine core): asset types ScriptableObject, Sprite, Material, AnimationClip.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>
        /// Requires new() here; Unity's CreateInstance has no such constraint.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = "" };
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public void SetFloat(string name, float value)
        {
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
