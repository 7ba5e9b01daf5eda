// Stand-in for UnityEngine (Unity engine core): inspector/serialization attributes and a serializer stand-in.
using System;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Ignores min and max, which Unity's RangeAttribute keeps as public fields for the
        /// inspector slider.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MinAttribute : Attribute
    {
        public MinAttribute(float min)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(params Type[] types)
        {
        }
    }

    public static class SerializedData
    {
        public static T With<T>(this T target, string fieldName, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var f = type.GetField(fieldName, flags) ?? type.GetField("<" + fieldName + ">k__BackingField", flags);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return target;
                }
            }
            throw new ArgumentException($"Type '{target.GetType().FullName}' has no field '{fieldName}'.", nameof(fieldName));
        }
    }
}
