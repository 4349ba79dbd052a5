// Stand-in for the Unity engine: Input, fed by the Player through PressKey/PressMouse (stand-in only).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27, F1 = 282, F2, F3, F4, Mouse0 = 323
    }

    /// <summary>
    /// A press made between frames is down (and held) during the next frame and up in the one after.
    /// </summary>
    public sealed class Input
    {
        private static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        /// <summary>Stand-in only: the key goes down in the next frame and up in the frame after.</summary>
        public static void PressKey(KeyCode key) { s_Pending.Add(key); }

        /// <summary>Stand-in only: moves the pointer and presses the left button as PressKey does.</summary>
        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            PressKey(KeyCode.Mouse0);
        }

        internal static void BeginFrame()
        {
            s_Up = s_Down;
            s_Down = new HashSet<KeyCode>(s_Pending);
            s_Pending.Clear();
        }
    }
}
