// Plain stand-in for the game engine: the application, screen, input, time, prefs, resources and
// log. URLs and quitting are recorded and printed: there is no browser or device here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese, Czech, English, French, German, Italian, Japanese, Korean, Lithuanian, Polish,
        Portuguese, Russian, SerboCroatian, Spanish, Unknown
    }

    public static class Application
    {
        public static readonly List<string> openedUrls = new List<string>();

        public static string persistentDataPath { get; internal set; }
        public static bool isPlaying { get; set; } = true;
        public static bool quitRequested { get; private set; }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        internal static void Reset()
        {
            openedUrls.Clear();
            isPlaying = true;
            quitRequested = false;
            systemLanguage = SystemLanguage.English;
            Screen.width = 720;
            Screen.height = 1280;
        }

        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
            Console.WriteLine("[url] " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("[quit]");
        }

        /// <summary>Writes a blank PNG placeholder at persistentDataPath/name at the end of the frame.</summary>
        public static void CaptureScreenshot(string filename)
        {
            EngineHost.screenshots.Add(Path.Combine(persistentDataPath, filename));
        }

        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
        public static AsyncOperation LoadLevelAdditiveAsync(int index) { return SceneManager.LoadSceneAsync(index, LoadSceneMode.Additive); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static bool fullScreen { get; set; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysAsked = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static bool mouseDownAsked, mouseUpAsked, mouseDown, mouseUp;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>The host's part: the key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) { keysAsked.Add(key); }

        /// <summary>The host's part: the mouse button goes down or up at that pixel in the next frame.</summary>
        public static void Mouse(bool down, Vector3 position)
        {
            if (down) mouseDownAsked = true; else mouseUpAsked = true;
            mousePosition = position;
        }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void BeginFrame()
        {
            keysDown.UnionWith(keysAsked);
            keysAsked.Clear();
            mouseDown = mouseDownAsked;
            mouseUp = mouseUpAsked;
            mouseDownAsked = mouseUpAsked = false;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown = mouseUp = false;
        }

        internal static void Clear()
        {
            keysAsked.Clear();
            EndFrame();
            mouseDownAsked = mouseUpAsked = false;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        static void Set(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(values)); }
    }

    public static class Resources
    {
        /// <summary>A TextAsset from Resources/path.txt beside the build, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (systemTypeInstance != typeof(TextAsset) || !File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }

    public static class Debug
    {
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message) { Write("[log] ", message); }
        public static void LogWarning(object message) { Write("[warning] ", message); }
        public static void LogError(object message) { Write("[error] ", message); }

        static void Write(string kind, object message)
        {
            lines.Add(kind + message);
            Console.WriteLine(kind + message);
        }
    }

    public static class GUI
    {
        static readonly HashSet<string> clicked = new HashSet<string>();

        /// <summary>The host's part: the next OnGUI button with this caption reports one click.</summary>
        public static void Click(string caption) { clicked.Add(caption); }

        public static bool Button(Rect position, string text) { return clicked.Remove(text); }

        internal static void Clear() { clicked.Clear(); }
    }

    public static class Shader
    {
        public static void WarmupAllShaders() { }
    }
}
