// Stand-in for UnityEngine (Unity engine core): Debug logging, Time, and the Rendering/Analytics enums.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);

        public static void LogError(object message) => Console.Out.WriteLine("ERROR: " + message);
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}

namespace UnityEngine.Analytics
{
    public enum Gender
    {
        Male,
        Female,
        [Obsolete] Unknown
    }
}
