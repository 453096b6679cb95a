// Stand-in for Unity's Input (legacy input manager): KeyCode, TouchPhase, Touch and the static
// Input values src reads. Nothing is read from a device; the host or a test sets the values with the
// stand-in setters below (SetMouse, PressMouse/ReleaseMouse, PressKey/ReleaseKey, SetTouches).
// "Down"/"Up" hold for one frame: a press is stamped with Time.time and counts only while Time.time
// has that value, i.e. during the frame that follows the call (Time advances at the end of a frame),
// so the loop need not call anything per frame. Loop.Reset calls Input.ResetStandIn().
using System.Collections.Generic;

namespace UnityEngine
{
    // Unity's numbers for the few keys src and the host use.
    public enum KeyCode
    {
        Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
        public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
    }

    public class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, float> downAt = new Dictionary<KeyCode, float>(), upAt = new Dictionary<KeyCode, float>();
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => downAt.TryGetValue(key, out float t) && t == Time.time;
        public static bool GetKeyUp(KeyCode key) => upAt.TryGetValue(key, out float t) && t == Time.time;
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        // Unity's key names ("space", "up", "a", "1", ...).
        static KeyCode Key(string name)
        {
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "return": case "enter": return KeyCode.Return;
                case "escape": return KeyCode.Escape;
                case "tab": return KeyCode.Tab;
                case "backspace": return KeyCode.Backspace;
            }
            if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
            if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return KeyCode.Alpha0 + (name[0] - '0');
            throw new System.ArgumentException("Input Key named: " + name + " is unknown");
        }

        // ---- stand-in setters (host/tests) ----
        public static void SetMouse(Vector3 position) { mousePosition = position; }
        public static void PressKey(KeyCode key) { if (held.Add(key)) downAt[key] = Time.time; }
        public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) upAt[key] = Time.time; }
        public static void PressMouse(int button = 0) => PressKey(KeyCode.Mouse0 + button);
        public static void ReleaseMouse(int button = 0) => ReleaseKey(KeyCode.Mouse0 + button);
        public static void SetMouse(Vector3 position, int button, bool down)
        {
            SetMouse(position);
            if (down) PressMouse(button); else ReleaseMouse(button);
        }
        // The touches stay as set (the host sets each frame's phases) until the next call.
        public static void SetTouches(params Touch[] current) { touches = current ?? new Touch[0]; }

        public static void ResetStandIn()
        {
            held.Clear(); downAt.Clear(); upAt.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }
    }
}
