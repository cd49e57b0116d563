// Stand-in for the Unity engine: PlayerPrefs, Resources, Application, QualitySettings, Screen, Debug and GUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A key-value store in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Save does nothing here, and values live only in memory, whereas Unity's PlayerPrefs.Save
        /// writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>Assets the host registers by path. A missing sprite loads as a blank placeholder.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host: registers an asset under its path below a Resources folder. A GameObject leaves the scene.</summary>
        public static void Register(string path, Object asset)
        {
            var go = asset as GameObject;
            if (go != null && go.inScene) Engine.MakeAsset(go);
            assets[path] = asset;
        }

        internal static void Clear() { assets.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            Object o;
            if (assets.TryGetValue(path, out o) && type.IsInstanceOfType(o)) return o;
            // A missing sprite gives a blank Sprite named after the path's last segment, for
            // example ui/icons/coin gives coin; Unity's Resources.Load returns null.
            if (type == typeof(Sprite)) return new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) };
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string prefix = path.TrimEnd('/') + "/";
            return assets.Where(a => a.Key.StartsWith(prefix) && a.Value is T).Select(a => (T)a.Value).ToArray();
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.RequestScene(index.ToString(), new AsyncOperation()); }
        public static void LoadLevel(string name) { Engine.RequestScene(name, new AsyncOperation()); }
        public static AsyncOperation LoadLevelAsync(int index) { var op = new AsyncOperation(); Engine.RequestScene(index.ToString(), op); return op; }
        public static void Quit() { Engine.Quit(); }
    }

    /// <summary>Unity 5's six quality levels.</summary>
    public static class QualitySettings
    {
        static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level;

        internal static void Reset() { level = levelNames.Length - 1; }
        static QualitySettings() { Reset(); }

        public static string[] names { get { return (string[])levelNames.Clone(); } }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, levelNames.Length - 1); }
        public static void IncreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level + 1); }
        public static void DecreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(level - 1); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable here; Unity's Screen.width and height are read-only and report the
        /// real window.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        /// <summary>What the game logged, for the host to read.</summary>
        public static readonly List<string> Logs = new List<string>();
        public static void Log(object message) { Logs.Add(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Warnings and errors land in Logs as plain messages; Unity keeps their levels apart.
        /// </summary>
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void LogError(object message, Object context) { Log(message); }
    }

    /// <summary>Immediate-mode GUI: a button reports a click that the host made on its label.</summary>
    public static class GUI
    {
        static readonly HashSet<string> clicks = new HashSet<string>();
        /// <summary>Textures drawn during the last OnGUI pass.</summary>
        public static readonly List<Texture> Drawn = new List<Texture>();

        /// <summary>Host: the button with this label is clicked during the next OnGUI pass.</summary>
        public static void Click(string text) { clicks.Add(text); }

        internal static void Reset() { clicks.Clear(); Drawn.Clear(); }
        internal static void BeginFrame() { Drawn.Clear(); }
        internal static void EndFrame() { clicks.Clear(); }

        /// <summary>
        /// This ignores position and draws nothing, unlike Unity; it is true only for a label the
        /// host clicked this pass.
        /// </summary>
        public static bool Button(Rect position, string text) { return clicks.Contains(text); }

        public static void DrawTexture(Rect position, Texture image) { Drawn.Add(image); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// min and max are dropped; Unity's RangeAttribute keeps them in public fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
