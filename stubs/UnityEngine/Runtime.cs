// Stand-in for Unity's runtime services: time, input, application, logging, PlayerPrefs, the
// device id, Resources and the screen. PlayerPrefs and the device id are kept in files under the
// folder named by GAME_DEVICE_DIR, so a second start finds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        private static float _timeScale = 1f;

        public static float deltaTime { get; private set; }

        /// <summary>Scaled game time since the scene was loaded (Invoke runs on it).</summary>
        internal static float time { get; private set; }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; }
        }

        internal static void Advance(float dt)
        {
            deltaTime = dt * _timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            _timeScale = 1f;
            deltaTime = 0f;
            time = 0f;
        }
    }

    public enum KeyCode
    {
        Escape,
        B,
        Menu,
        M
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        /// <summary>Not Unity: the player presses a key; GetKeyDown is true for it in the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Pressed.Add(key);
        }

        internal static void BeginFrame()
        {
            Down.UnionWith(Pressed);
            Pressed.Clear();
        }

        internal static void EndFrame()
        {
            Down.Clear();
        }

        internal static void Reset()
        {
            Pressed.Clear();
            Down.Clear();
        }
    }

    public enum RuntimePlatform
    {
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Always Android here, whatever machine runs the game.
            get { return RuntimePlatform.Android; }
        }

        public static string bundleIdentifier
        {
            get { return "com.example.craftgame"; }
        }

        public static void OpenURL(string url)
        {
            // Only writes the address to standard output; unlike Unity, no browser or app is
            // opened.
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            // Only sets Engine.QuitRequested; the process goes on, unlike a Unity player, which
            // closes.
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size of 720 by 1280, not the real display's.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    internal static class DeviceFolder
    {
        public static string Path
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DEVICE_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".craftgame-device");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(DeviceFolder.Path, "playerprefs.txt"); }
        }

        private static Dictionary<string, int> Read()
        {
            var prefs = new Dictionary<string, int>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int at = line.LastIndexOf('=');
                    if (at > 0) prefs[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                }
            }
            return prefs;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// Empty because SetInt already writes the file on every call. Unity keeps changes in
        /// memory until Save or a normal quit.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class SystemInfo
    {
        private static string _folder;
        private static string _id;

        /// <summary>Made once for the device folder and kept in it.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string folder = DeviceFolder.Path;
                if (folder == _folder) return _id;
                string file = Path.Combine(folder, "device_id.txt");
                if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                _id = File.ReadAllText(file).Trim();
                _folder = folder;
                return _id;
            }
        }
    }

    public static class Resources
    {
        /// <summary>One Sprite per file under Resources/PATH beside the game's assembly, named by the file name.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            // Each object gets only its name from the file name; no file content is loaded, unlike
            // Unity's real assets.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}
