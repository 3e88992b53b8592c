// Stand-in for the Unity engine: time, input, screen, cursor, quality, saved preferences and the
// application itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { Space, Escape, E, Alpha1, Alpha2, LeftArrow, RightArrow, UpArrow, DownArrow, A, D, W, S, Mouse0 }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetButtonDown(string button) => button == "Jump" && GetKeyDown(KeyCode.Space);
        public static float GetAxisRaw(string axis) => axis switch
        {
            "Horizontal" => Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A),
            "Vertical" => Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S),
            _ => throw new ArgumentException("Input axis " + axis + " is not set up"),
        };
        public static float GetAxis(string axis) => GetAxisRaw(axis);
        static float Axis(KeyCode a, KeyCode b) => Engine.Held(a) || Engine.Held(b) ? 1 : 0;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => width + "x" + height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
        public static Resolution[] resolutions => new[] { (1280, 720), (1600, 900), (1920, 1080), (2560, 1440), (3840, 2160) }
            .Select(r => new Resolution { width = r.Item1, height = r.Item2 }).ToArray();

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    /// <summary>Preferences kept in memory; Save writes them to a plain text file that Load reads back.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new();
        static string path;

        public static void Load(string file)
        {
            path = file;
            values = new();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split('\t');
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "float") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>Nothing is drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        /// <summary>Called once a frame: progress rises to 0.9 over a few frames, then the scene loads.</summary>
        internal void Step()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
                return;
            }
            Engine.LoadNow(sceneIndex);
            progress = 1f;
            isDone = true;
        }
    }
}
