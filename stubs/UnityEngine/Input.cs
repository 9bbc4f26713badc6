// Stand-in for the Unity engine, not Unity's code: the keys, mouse buttons and axes that the host gives each frame.
namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, Y, Space, Escape, Mouse0, Mouse1 }

    public static class Input
    {
        // Host-facing: what is held this frame and what was held the last, and the mouse axes
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wasHeld = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !wasHeld.Contains(key);

        public static bool GetButton(string buttonName) => buttonName == "Jump" && GetKey(KeyCode.Space);

        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => wasHeld.Contains(KeyCode.Mouse0 + button) && !GetKey(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Held(KeyCode.D) - Held(KeyCode.A),
            "Vertical" => Held(KeyCode.W) - Held(KeyCode.S),
            _ => axes.GetValueOrDefault(axisName)
        };

        static float Held(KeyCode key) => GetKey(key) ? 1 : 0;
    }
}
