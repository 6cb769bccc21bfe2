// Stand-in for the Unity engine: Input. The host sets what is held each frame (stand-in
// additions SetKey, SetMouseButton, SetMousePosition); "Down"/"Up" compare with the previous frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow
    }

    /// <summary>
    /// Unity's TouchPhase also has Stationary and Canceled, so its Ended is 3; here it is 2.
    /// </summary>
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>();
        /// <summary>
        /// Only mouse buttons 0 to 2 exist here, so a higher index throws IndexOutOfRangeException,
        /// while Unity also reads the extra buttons up to 6.
        /// </summary>
        static bool[] mouse = new bool[3], mousePrev = new bool[3];

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKey { get { return held.Count > 0 || mouse[0] || mouse[1] || mouse[2]; } }
        public static bool anyKeyDown
        {
            get
            {
                foreach (KeyCode k in held) if (!prev.Contains(k)) return true;
                for (int i = 0; i < 3; i++) if (GetMouseButtonDown(i)) return true;
                return false;
            }
        }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !prev.Contains(key); }
        public static bool GetMouseButton(int button) { return mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return mouse[button] && !mousePrev[button]; }
        public static bool GetMouseButtonUp(int button) { return !mouse[button] && mousePrev[button]; }
        // No touch device here.
        public static Touch[] touches { get { return new Touch[0]; } }

        // Stand-in additions for the host.
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        public static void SetMouseButton(int button, bool down) { mouse[button] = down; }
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }

        internal static void EndFrame() { prev = new HashSet<KeyCode>(held); mouse.CopyTo(mousePrev, 0); }
        internal static void Reset()
        {
            held.Clear(); prev.Clear(); mouse = new bool[3]; mousePrev = new bool[3];
            mousePosition = Vector3.zero;
        }
    }
}
