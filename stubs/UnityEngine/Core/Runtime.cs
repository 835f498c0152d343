// Stand-in for Unity's engine API (engine not available here): Time, Input, Application, Screen, device info, PlayerPrefs, Debug, JsonUtility, attributes.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static void Reset() { deltaTime = time = 0; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        internal static readonly List<KeyCode> s_Queued = new List<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static void BeginFrame() { s_Down.Clear(); s_Down.UnionWith(s_Queued); s_Queued.Clear(); }
        internal static void Reset() { s_Down.Clear(); s_Queued.Clear(); }
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, Indonesian = 20, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public static string streamingAssetsPath { get; set; } = "StreamingAssets";
        public static string persistentDataPath { get; set; } = "persistent";
        public static string dataPath { get; set; } = ".";
        /// <summary>
        /// Always false in this stub, whereas Unity reports true while running inside the editor.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quitRequested;
        /// <summary>
        /// Records and prints the URL without opening it, unlike Unity, which hands the URL to the
        /// system.
        /// </summary>
        public static void OpenURL(string url) { openedURLs.Add(url); Console.WriteLine("Application.OpenURL: " + url); }
        /// <summary>
        /// Only sets quitRequested and prints in this stub, whereas Unity shuts the player down.
        /// </summary>
        public static void Quit() { quitRequested = true; Console.WriteLine("Application.Quit"); }
        internal static void Reset()
        {
            openedURLs.Clear(); quitRequested = false; targetFrameRate = -1;
            systemLanguage = SystemLanguage.English; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        internal static void Reset() { sleepTimeout = SleepTimeout.SystemSetting; }
    }

    public static class SystemInfo
    {
        static string s_Id;
        // Stable on one machine: a hash of the machine and user names.
        public static string deviceUniqueIdentifier => s_Id ??= Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(
            System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class Handheld
    {
        public static int vibrateCount;
        public static void Vibrate() { vibrateCount++; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process exits, whereas Unity's
        /// PlayerPrefs are saved to disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { s_Values[key] = value; }
        public static void SetString(string key, string value) { s_Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => s_Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => s_Values.ContainsKey(key);
        public static void DeleteAll() { s_Values.Clear(); }
    }

    public static class Debug
    {
        static readonly object s_Lock = new object();
        static void Out(bool err, object m) { lock (s_Lock) (err ? Console.Error : Console.Out).WriteLine(m ?? "Null"); }
        public static void Log(object message) { Out(false, message); }
        public static void LogWarning(object message) { Out(false, "Warning: " + message); }
        public static void LogError(object message) { Out(true, "Error: " + message); }
        public static void LogException(Exception exception) { Out(true, "Exception: " + exception); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = JsonNumberHandling.AllowReadingFromString };
        /// <summary>
        /// Uses System.Text.Json with public fields included, so it also fills public properties
        /// and skips private [SerializeField] fields, unlike Unity's JsonUtility.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_Options);
    }

    public class AsyncOperation : YieldInstruction { public bool isDone => true; }

    public static class Resources
    {
        /// <summary>
        /// Returns an operation that is already marked done and frees nothing, whereas Unity's
        /// unload runs asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
    }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class PreserveAttribute : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
    public struct Range
    {
        public int from, count;
        public Range(int fromValue, int valueCount) { from = fromValue; count = valueCount; }
    }
}
