// Stand-in for the engine's environment (UnityEngine.Time, Debug, Application, SystemInfo, Screen,
// Input, LayerMask, Resources, coroutine yield instructions, UnityEngine.SceneManagement): time
// comes from EngineLoop, logs go to the console, device facts come from this machine; there is no
// screen or input device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        internal static float realtimeSinceStartup { get; set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }

    public static class Debug
    {
        // The engine's log is its own, not Console.Out, which a script may redirect into Debug.Log.
        static readonly System.IO.TextWriter s_out = System.IO.TextWriter.Synchronized(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        static readonly System.IO.TextWriter s_error = System.IO.TextWriter.Synchronized(new System.IO.StreamWriter(Console.OpenStandardError()) { AutoFlush = true });

        public static void Log(object message) => s_out.WriteLine(message);
        public static void LogWarning(object message) => s_out.WriteLine($"Warning: {message}");
        public static void LogError(object message) => s_error.WriteLine($"Error: {message}");
        internal static void LogException(Exception exception) => s_error.WriteLine($"Exception: {exception}");
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, Android = 11, LinuxPlayer = 13, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, Lumin = 29,
    }

    public static class Application
    {
        static string s_dataPath;

        public static bool isEditor => false;

        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : RuntimePlatform.LinuxPlayer;

        /// <summary>A per-user data folder for this program, as the engine keeps one per company and product.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_dataPath == null)
                {
                    var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                    if (string.IsNullOrEmpty(config))
                        config = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config");
                    var product = Assembly.GetEntryAssembly()?.GetName().Name ?? "Player";
                    s_dataPath = Path.Combine(config, "unity3d", "DefaultCompany", product);
                    Directory.CreateDirectory(s_dataPath);
                }
                return s_dataPath;
            }
        }

        /// <summary>Asks the host's loop to stop (see EngineLoop.Run).</summary>
        public static void Quit() => EngineLoop.QuitRequested = true;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;

        public static string deviceName => Environment.MachineName;

        public static string deviceModel =>
            File.Exists("/sys/devices/virtual/dmi/id/product_name") ? File.ReadAllText("/sys/devices/virtual/dmi/id/product_name").Trim() : "PC";

        /// <summary>-1: no battery level is known on this machine.</summary>
        public static float batteryLevel => -1f;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
        /// <summary>As set; -2 is the system's setting.</summary>
        public static int sleepTimeout { get; set; } = -2;
    }

    public enum KeyCode { RightArrow = 275, LeftArrow = 276 }

    /// <summary>No input device: no key is pressed and the mouse stays at the origin.</summary>
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public struct LayerMask
    {
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        int _value;

        public static implicit operator int(LayerMask m) => m._value;
        public static implicit operator LayerMask(int v) => new LayerMask { _value = v };

        public static string LayerToName(int layer) => layer >= 0 && layer < s_names.Length ? s_names[layer] : "";

        public static int NameToLayer(string name) => string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(s_names, name);
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Runs as a nested routine that waits a frame at a time until the predicate holds.</summary>
    public sealed class WaitUntil : IEnumerator
    {
        readonly Func<bool> _predicate;
        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => !_predicate();
        void IEnumerator.Reset() { }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal int readyFrame;
        internal float resumeTime;
        internal bool done;
    }

    public class AsyncOperation
    {
        Action<AsyncOperation> _completed;
        bool _notified;

        /// <summary>Handlers run on the loop's thread the frame after completion, or at once if that has passed.</summary>
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (_notified) value(this);
                else _completed += value;
            }
            remove => _completed -= value;
        }

        internal void Complete()
        {
            EngineLoop.Post(() =>
            {
                _notified = true;
                _completed?.Invoke(this);
            });
        }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest() { }

        public Object asset { get; internal set; }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    /// <summary>Loads text assets from the "Resources" folder beside the program.</summary>
    public static class Resources
    {
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var request = new ResourceRequest();
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = new[] { "", ".json", ".txt", ".bytes" }.Select(e => Path.Combine(dir, path + e)).FirstOrDefault(File.Exists);
            if (file != null && typeof(T).IsAssignableFrom(typeof(TextAsset)))
                request.asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            request.Complete();
            return request;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The one scene of the stand-in: every object made outside a prefab lives in it.</summary>
    public struct Scene
    {
        internal bool valid;

        public string name => valid ? SceneManager.ActiveSceneName : null;
        public bool isLoaded => valid;
        public GameObject[] GetRootGameObjects() =>
            valid ? EngineLoop.SceneObjects().Where(g => g.transform.parent == null).ToArray() : Array.Empty<GameObject>();
    }

    public static class SceneManager
    {
        internal const string ActiveSceneName = "Main";
        public static int sceneCount => 1;
        public static Scene GetActiveScene() => new Scene { valid = true };
        public static Scene GetSceneAt(int index) => index == 0 ? GetActiveScene() : throw new ArgumentException("Invalid scene index");
    }
}
