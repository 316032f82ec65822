// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Input, Debug, PlayerPrefs,
// Screen, Cursor, Application, JsonUtility and LayerMask. Input comes from the host, not a device;
// PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Engine.FrameTime times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape, X, Z }

    /// <summary>Keys and mouse buttons go by Unity's names ("z", "escape", "joystick button 2", "mouse 0");
    /// a press or release shows in GetKeyDown and GetKeyUp for the next frame only.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }
        public static bool anyKeyDown => down.Count > 0;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetKey(string key) => held.Contains(key);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string key) => down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetKeyUp(string key) => up.Contains(key);
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
        public static bool GetMouseButton(int button) => GetKey("mouse " + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp("mouse " + button);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void Press(string key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(string key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            axes.Clear();
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public class Texture2D : Object { }

    public static class Cursor
    {
        public static bool visible = true;

        /// <summary>The texture of the last SetCursor; null is the system's default cursor.</summary>
        public static Texture2D current { get; internal set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }
        public static void Quit() => quitRequested = true;
    }

    public static class JsonUtility
    {
        // Unity serializes public fields.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public static class LayerMask
    {
        // The project's layer setting: Unity's built-in layers, then the user layer "Bullet" at 8.
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Bullet" };

        public static string LayerToName(int layer) => layer >= 0 && layer < layers.Length ? layers[layer] : "";
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }
}
