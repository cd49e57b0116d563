// Stand-in for the Unity engine: Input, read from keys, buttons and axes that the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly HashSet<string> buttonsDown = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Host: the key goes down at the next frame and stays held until released.</summary>
        public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
        /// <summary>Host: the key comes up at the next frame.</summary>
        public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        /// <summary>Host: a virtual button of the input manager goes down for the next frame.</summary>
        public static void PressButton(string name) { buttonsDown.Add(name); }
        /// <summary>Host: sets a virtual axis of the input manager.</summary>
        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); buttonsDown.Clear(); axes.Clear(); }
        internal static void EndFrame() { down.Clear(); up.Clear(); buttonsDown.Clear(); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }

        public static float GetAxis(string name)
        {
            float v;
            return axes.TryGetValue(name, out v) ? v : 0f;
        }


        /// <summary>Unity's key names: "space", "delete", "a", "9", "enter" (keypad).</summary>
        static KeyCode Parse(string name)
        {
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            switch (name)
            {
                case "enter": return KeyCode.KeypadEnter;
                case "return": return KeyCode.Return;
                case "right shift": return KeyCode.RightShift;
                case "right ctrl": return KeyCode.RightControl;
            }
            KeyCode k;
            if (Enum.TryParse(name.Replace(" ", ""), true, out k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; frameCount = 0; timeScale = 1f; }
        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }
}
