// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, log, saved settings and
// Resources. The host sets the input and reads what was recorded (see Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        public static float timeScale = 1;
    }

    public enum KeyCode { Space, R }

    public static class Input
    {
        internal static bool finger, wasFinger, down, up;
        internal static Vector3 pointer;
        internal static float horizontal;
        internal static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointer;
        public static Vector3 acceleration { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && finger;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Any name but Horizontal gives 0 here, where Unity throws for an axis that is not set up
        /// in its input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;

        internal static void BeginFrame()
        {
            down = finger && !wasFinger;
            up = !finger && wasFinger;
            wasFinger = finger;
            keysDown = pressedKeys;
            pressedKeys = new HashSet<KeyCode>();
        }

        internal static void EndFrame() => down = up = false;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080 by 1920 pixels, where Unity reports the device's real screen
        /// size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; }
        /// <summary>
        /// Always Android in this stub, where Unity reports the platform that is actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void Quit() => Host.QuitAsked = true;

        // The load finishes a few frames later: progress rises to 0.9, then the scene loads and isDone turns true.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var op = new AsyncOperation { scene = levelName };
            Engine.loads.Add(op);
            return op;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message?.ToString();
            Host.Log.Add(line);
            Console.WriteLine(line);
        }

        public static void LogError(object message) => Log("Error: " + message);
        internal static void LogException(Exception e) => Log("Exception: " + e);
    }

    public static class Handheld
    {
        public static void Vibrate() => Host.Vibrations++;
    }

    // Kept in a small file in the save folder, so a setting survives a restart.
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, List<GameObject>> folders = new Dictionary<string, List<GameObject>>();

        public static T[] LoadAll<T>(string path) where T : Object => folders.TryGetValue(path, out var found)
            ? found.OrderBy(g => g.name, StringComparer.Ordinal).OfType<T>().ToArray()
            : new T[0];
    }
}
