// Stand-in for the engine's time, log, device, input and saved-preferences services: what the host
// program set for the current frame, and device actions printed a line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.DeltaTime;
        public static float time => Engine.Time;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public static class Handheld
    {
        public static void Vibrate() => Engine.Print("vibrate");
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        private static ScreenOrientation _orientation = ScreenOrientation.Portrait;

        public static int width => Engine.ScreenWidth;
        public static int height => Engine.ScreenHeight;
        public static float dpi => Engine.Dpi;

        public static ScreenOrientation orientation
        {
            get => _orientation;
            set
            {
                _orientation = value;
                Engine.Print("orientation " + value);
            }
        }

        /// <summary>
        /// Screen.width and height keep the host program's values, unlike the engine, which changes
        /// the resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
            => Engine.Print("resolution " + width + "x" + height);
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope => Engine.HasGyro;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public enum KeyCode { Space, Escape, UpArrow }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 gravity => Engine.Tilt;
    }

    public static class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();

        public static int touchCount => Engine.Touches.Count;

        public static Touch GetTouch(int index) => Engine.Touches[index];

        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
    }

    /// <summary>Kept in one file of the data folder: read at the first use, written by Save and at quit.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;

        private static string FilePath => Path.Combine(Engine.DataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Values
            => _values ??= File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value) => Values[key] = value;

        /// <summary>
        /// Stored as text, so GetString on this key returns its digits, where the engine keeps the
        /// int type apart from strings.
        /// </summary>
        public static void SetInt(string key, int value) => Values[key] = value.ToString();

        public static void Save()
        {
            Directory.CreateDirectory(Engine.DataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => Serialization.ToNode(obj).ToJsonString();

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (var document = JsonDocument.Parse(json))
            {
                Serialization.Populate(document.RootElement, objectToOverwrite, objectToOverwrite.GetType());
            }
        }
    }
}
