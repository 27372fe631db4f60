// Stand-in for the Unity engine (UnityEngine): input. There is no device: no key is down and every axis is 0;
// touches are whatever was given to Input.touches (none by default), and keys are down only while a test holds
// them (SetKey), so a test can feed them.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Space = 32, F1 = 282, LeftShift = 304 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];

        public static Touch[] touches { get { return (Touch[])current.Clone(); } set { current = value == null ? new Touch[0] : (Touch[])value.Clone(); } }
        public static int touchCount { get { return current.Length; } }

        // Held keys and the frame each one went down on (-1 until a frame has asked).
        static readonly System.Collections.Generic.Dictionary<KeyCode, int> held = new System.Collections.Generic.Dictionary<KeyCode, int>();

        public static void SetKey(KeyCode key, bool down) { if (!down) held.Remove(key); else if (!held.ContainsKey(key)) held[key] = -1; }
        public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
        public static bool GetKeyDown(KeyCode key)
        {
            if (!held.TryGetValue(key, out int frame)) return false;
            if (frame < 0) held[key] = frame = Time.frameCount;
            return frame == Time.frameCount;
        }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
