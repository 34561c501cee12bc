// Stand-in for the Unity engine (UnityEngine): Application, Debug, PlayerPrefs, enums and attributes of a headless player.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        private static string s_dataPath, s_persistentDataPath;

        /// <summary>
        /// The platform can be set here and starts as LinuxPlayer; in Unity it is read-only and
        /// reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        /// <summary>
        /// Reachability can be set here and starts as a local network; in Unity it is read-only and
        /// reflects the device's connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isQuitting { get; private set; }

        /// <summary>The `Assets` folder: env GAME_ASSETS, or the first one found walking up from the current directory.</summary>
        public static string dataPath
        {
            get
            {
                if (s_dataPath == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_ASSETS");
                    for (string d = Directory.GetCurrentDirectory(); dir == null && d != null; d = Path.GetDirectoryName(d))
                    {
                        if (Directory.Exists(Path.Combine(d, "Assets"))) dir = Path.Combine(d, "Assets");
                    }
                    s_dataPath = Path.GetFullPath(dir ?? "Assets").Replace('\\', '/').TrimEnd('/');
                }
                return s_dataPath;
            }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>Env GAME_PERSISTENT, or `persistent` beside the Assets folder; made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    string dir = Environment.GetEnvironmentVariable("GAME_PERSISTENT") ?? Path.Combine(Path.GetDirectoryName(dataPath), "persistent");
                    s_persistentDataPath = Directory.CreateDirectory(dir).FullName.Replace('\\', '/').TrimEnd('/');
                }
                return s_persistentDataPath;
            }
        }

        /// <summary>Ends EngineLoop.Run after the current frame; OnApplicationQuit goes to every component.</summary>
        public static void Quit() { isQuitting = true; }

        /// <summary>
        /// What each level holds, by level name: engine scenes are not written, so the host registers the action that
        /// builds a level's objects.
        /// </summary>
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        /// <summary>
        /// Destroys every root object not kept by DontDestroyOnLoad, then builds the objects the host registered for
        /// the level; a level nobody registered brings no objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject go in EngineLoop.SceneObjects().ToArray())
            {
                if (!go.m_destroyed && go.transform.m_parent == null && !go.m_keepOnLoad) Object.Destroy(go);
            }
            if (levels.TryGetValue(name, out Action build)) build();
        }

        internal static void Reset()
        {
            isQuitting = false;
            s_dataPath = s_persistentDataPath = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        /// <summary>
        /// The context is ignored; Unity attaches it to the log entry so the editor can select that
        /// object.
        /// </summary>
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public static class StackTraceUtility
    {
        public static string ExtractStackTrace() { return new StackTrace(1, true).ToString(); }
    }

    /// <summary>Int, float and string settings kept in memory and saved as JSON in persistentDataPath/playerprefs.json.</summary>
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store s_store;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        private static Store Prefs
        {
            get
            {
                if (s_store == null)
                {
                    s_store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return s_store;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Prefs.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return Prefs.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue) { return Prefs.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
        /// <summary>
        /// Each type has its own dictionary, so one key can hold an int, a float and a string at
        /// once; in Unity a key holds a single value, and setting it with another type replaces it.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs.Ints[key] = value; }
        public static void SetFloat(string key, float value) { Prefs.Floats[key] = value; }
        public static void SetString(string key, string value) { Prefs.Strings[key] = value; }

        public static void Save()
        {
            if (s_store != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(s_store));
        }

        internal static void Unload() { s_store = null; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public abstract class PropertyAttribute : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type t) { m_Type0 = t; }
    }
    /// <summary>
    /// ContextMenu, AddComponentMenu, Tooltip, Range and Header drop their arguments; Unity's
    /// attributes keep them as fields, such as Range's min and max and Tooltip's text, for the
    /// inspector.
    /// </summary>
    public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string name) { } }
    public sealed class Tooltip : Attribute { public Tooltip(string t) { } }
    public sealed class Range : Attribute { public Range(float min, float max) { } }
    public sealed class Header : Attribute { public Header(string h) { } }

    namespace Events
    {
        public delegate void UnityAction();
    }
}
