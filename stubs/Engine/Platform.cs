// Stand-in for Unity's platform services: Debug on the console, Time, Application, PlayerPrefs
// in a file, Input fed by the host, SystemInfo from this machine, Screen, QualitySettings,
// scene loading, and the phone plug-in bridge (AndroidJavaClass/Object), which prints each call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(args.Length == 0 ? format : string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Console.WriteLine("[exception] " + e); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }
    public enum ThreadPriority { Low, BelowNormal, Normal, High }

    public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        static string dataPath;

        /// <summary>
        /// Fixed at false and LinuxPlayer whatever the host runs on, where Unity reports the editor
        /// state and the platform actually running.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static string bundleIdentifier { get { return "com.ixrator.app"; } }
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>The data folder: set by the host, else PLAYER_DATA, else a folder under the temp path.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null) persistentDataPath = Environment.GetEnvironmentVariable("PLAYER_DATA") ?? Path.Combine(Path.GetTempPath(), "player-data");
                return dataPath;
            }
            // Unity's persistentDataPath is read-only and fixed for each platform; this stub lets
            // the host set it and creates the folder on every set.
            set { dataPath = value; Directory.CreateDirectory(value); }
        }

        public static bool quitRequested { get; private set; }
        /// <summary>
        /// Only raises quitRequested, where Unity closes the running player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        public static void LoadLevel(string name) { Runtime.LoadScene(name); }
        /// <summary>
        /// The level loads at once and the returned operation is already done, where Unity loads
        /// asynchronously over later frames.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { Runtime.LoadScene(name); return new AsyncOperation(); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Where(l => l.Contains('=')).ToDictionary(l => Uri.UnescapeDataString(l.Substring(0, l.IndexOf('='))), l => Uri.UnescapeDataString(l.Substring(l.IndexOf('=') + 1)))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue; }
        /// <summary>
        /// Every set rewrites the whole file, and ints are stored as text, so GetString finds a key
        /// set by SetInt; Unity keeps each type apart and writes prefs on Save or quit.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
        }
    }

    public enum KeyCode { None, Return, Escape, A, D, F, M, S, W, F10, F11, F12 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Keys and buttons are pressed by the host for one frame (Input.Press).</summary>
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>(), up = new HashSet<string>();
        static readonly HashSet<string> pending = new HashSet<string>();

        public static void Press(string name) { pending.Add(name); }

        internal static void BeginFrame()
        {
            up.Clear();
            foreach (var n in held.Where(n => !pending.Contains(n)).ToList()) { held.Remove(n); up.Add(n); }
            down.Clear();
            foreach (var n in pending) { down.Add(n); held.Add(n); }
            pending.Clear();
        }

        public static bool IsDown(string name) { return down.Contains(name); }
        public static bool IsHeld(string name) { return held.Contains(name); }
        public static bool IsUp(string name) { return up.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return IsDown(key.ToString()); }
        public static bool GetKey(KeyCode key) { return IsHeld(key.ToString()); }
        public static bool GetKeyUp(KeyCode key) { return IsUp(key.ToString()); }
        public static bool GetMouseButtonUp(int button) { return IsUp("Mouse" + button); }
        /// <summary>
        /// Always zero here, and GetTouch ignores its index and gives no position, where Unity
        /// reads the real pointer and touches.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return IsHeld("Touch") ? 1 : 0; } }
        public static Touch GetTouch(int index) { return new Touch { phase = IsUp("Touch") ? TouchPhase.Ended : TouchPhase.Stationary }; }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        /// <summary>
        /// The graphics values here, and the 1280 by 720 screen size, are fixed at zero, none or
        /// false, where Unity reports the actual device.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supports3DTextures { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsSparseTextures { get { return false; } }
        public static int supportedRenderTargetCount { get { return 0; } }
        public static int supportsStencil { get { return 0; } }
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsVibration { get { return false; } }
        public static int maxTextureSize { get { return 4096; } }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public static class QualitySettings
    {
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            // Only prints the path; Unity plays the movie on the handheld.
            Console.WriteLine("[device] PlayFullScreenMovie " + path);
        }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// min and max are dropped, while Unity's attribute keeps them as fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>The phone plug-in: every call is printed as "[device] Name args"; answers are defaults.</summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Calls that answer true, from the setting PLAYER_DEVICE_TRUE (names separated by commas).</summary>
        public static readonly HashSet<string> TrueAnswers = new HashSet<string>((Environment.GetEnvironmentVariable("PLAYER_DEVICE_TRUE") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

        internal readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string method, params object[] args) { Print(method, args); }

        /// <summary>
        /// Unity calls into Java through this bridge; here a call only prints, and the answer is a
        /// default value apart from the cases Answer lists.
        /// </summary>
        public T Call<T>(string method, params object[] args)
        {
            Print(method, args);
            return Answer<T>(method);
        }

        internal static void Print(string method, object[] args)
        {
            Console.WriteLine("[device] " + method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }

        internal T Answer<T>(string method)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className);
            if (typeof(T) == typeof(bool) && TrueAnswers.Contains(method)) return (T)(object)true;
            if (typeof(T) == typeof(string) && method == "GetBundleVersion") return (T)(object)(Environment.GetEnvironmentVariable("PLAYER_VERSION") ?? "1.0");
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string field)
        {
            Print(field, new object[0]);
            return Answer<T>(field);
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            Print(method, args);
            return Answer<T>(method);
        }
    }
}
