// Stand-in for AK.Wwise (Wwise audio engine Unity integration): Event posting.
using System;
using UnityEngine;

namespace AK.Wwise
{
    [Serializable]
    public class Event
    {
        private static uint _nextPlayingId;

        public string Name;

        public uint Post(GameObject gameObject)
        {
            Console.WriteLine($"Wwise: posted event {Name} on {gameObject.name}");
            return ++_nextPlayingId;
        }
    }
}
