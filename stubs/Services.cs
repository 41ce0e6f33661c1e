// Stand-in for the Unity engine's services (UnityEngine.Time, Input, Screen, GUI, Resources,
// PlayerPrefs, Application, RenderSettings, AudioListener): only the members the scripts and the
// example call. There is no renderer: GUI records what each frame draws.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode keyUp;

        /// <summary>
        /// True during the frame the key was let go.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return key != KeyCode.None && key == keyUp;
        }
    }

    /// <summary>
    /// A fixed landscape phone screen of 1920 by 1080 pixels.
    /// </summary>
    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }
    }

    public sealed class GUIStyle
    {
        public int fontSize;
    }

    public sealed class GUISkin
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>
    /// Each call is recorded as what the frame drew. A Button is true when the frame's tap falls in
    /// it; the first such Button takes the tap.
    /// </summary>
    public static class GUI
    {
        internal static List<string> drawn = new List<string>();
        internal static Vector2? tap;

        public static GUISkin skin { get; set; }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("texture " + (image == null ? "(none)" : image.name));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add("label " + text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("button " + position);
            if (tap.HasValue && position.Contains(tap.Value))
            {
                tap = null;
                return true;
            }
            return false;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file of that path under the program's Resources folder: a .mat file gives a Material,
        /// a .png file a Texture2D, and no file null.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object asset = null;
            if (File.Exists(file + ".mat"))
            {
                asset = new Material();
            }
            else if (File.Exists(file + ".png"))
            {
                asset = new Texture2D(1, 1);
            }
            if (asset != null)
            {
                asset.name = Path.GetFileName(path);
            }
            return asset;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string text ? text : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// The level is loaded at the start of the next frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Engine.LevelIndex(name));
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }

        public static Color fogColor { get; set; }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
