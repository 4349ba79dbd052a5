// Stand-in for the Unity engine: Input, fed by the Player through PressKey/SetMouse/PressMouse (stand-in only).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Menu = 319, Mouse0 = 323, Mouse1, Mouse2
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
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }
        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        /// <summary>Stand-in only: the key goes down in the next frame and up in the frame after.</summary>
        public static void PressKey(KeyCode key) { s_Pending.Add(key); }

        /// <summary>Stand-in only: moves the pointer.</summary>
        public static void SetMouse(Vector3 position) { mousePosition = position; }

        /// <summary>Stand-in only: moves the pointer and presses the button (0 left) as PressKey does.</summary>
        public static void PressMouse(Vector3 position, int button = 0)
        {
            mousePosition = position;
            PressKey(KeyCode.Mouse0 + button);
        }

        internal static void BeginFrame()
        {
            s_Up = s_Down;
            s_Down = new HashSet<KeyCode>(s_Pending);
            s_Pending.Clear();
        }
    }
}
