// Stand-in for the engine's static services (the engine is not rebuilt): Application (scene loading
// through Host, persistentDataPath from the start's setting), Time on a fixed step, Debug writing to
// standard output, Input and Screen as on a device with nothing pressed, SystemInfo describing this
// machine (or the device model the start names).
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get { return Host.PersistentDataPath; } }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The build's identifier: with no player build, the name of the running program.</summary>
        public static string bundleIdentifier { get { return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Application).Assembly).GetName().Name; } }

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(int index) { Host.RequestScene(Host.SceneName(index), null); }

        public static void LoadLevel(string name) { Host.RequestScene(name, null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation();
            Host.RequestScene(name, operation);
            return operation;
        }

        public static void Quit() { Host.Quit(); }
    }

    public static class Time
    {
        static float timeScaleValue = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return timeScaleValue; }
            set
            {
                if (value < 0f) throw new ArgumentException("Time.timeScale is out of range. Must be greater than or equal to 0.");
                timeScaleValue = value;
            }
        }

        internal static void Advance(float realStep)
        {
            frameCount++;
            realtimeSinceStartup += realStep;
            deltaTime = realStep * timeScaleValue;
            time += deltaTime;
            Input.NextFrame();
        }

        internal static void Reset()
        {
            time = deltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScaleValue = 1f;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }

        public static void DrawLine(Vector3 start, Vector3 end) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, F = 102 }

    /// <summary>No device is attached: axes rest at 0 and nothing is pressed unless the host presses a key.</summary>
    public static class Input
    {
        static KeyCode pressed, down, up;

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static float GetAxis(string axisName) { return 0f; }

        public static bool GetMouseButton(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && down == key; }

        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && up == key; }

        /// <summary>Host side: the key goes down in the next frame and up in the one after.</summary>
        public static void Press(KeyCode key) { pressed = key; }

        internal static void NextFrame()
        {
            up = down;
            down = pressed;
            pressed = KeyCode.None;
        }

        internal static void Reset() { pressed = down = up = KeyCode.None; }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static float dpi { get { return 320f; } }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return false; } }

        /// <summary>The model Host.DeviceModel names, else this machine's product name, else "n/a" as the engine gives where it can't tell.</summary>
        public static string deviceModel
        {
            get
            {
                const string productName = "/sys/class/dmi/id/product_name";
                return Host.DeviceModel ?? (System.IO.File.Exists(productName) ? System.IO.File.ReadAllText(productName).Trim() : "n/a");
            }
        }

        /// <summary>Nothing is drawn: the name the engine gives its null device when it runs without graphics.</summary>
        public static string graphicsDeviceName { get { return "Null Device"; } }

        /// <summary>This machine's processor as /proc/cpuinfo names it, else "n/a".</summary>
        public static string processorType
        {
            get
            {
                if (System.IO.File.Exists("/proc/cpuinfo"))
                {
                    foreach (string line in System.IO.File.ReadAllLines("/proc/cpuinfo"))
                    {
                        if (line.StartsWith("model name") || line.StartsWith("Processor")) return line.Substring(line.IndexOf(':') + 1).Trim();
                    }
                }
                return "n/a";
            }
        }
    }
}
