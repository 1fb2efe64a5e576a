// Part of the stand-in for the Unity engine: the static services (prefs, screen, input, time, log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Saved ints and strings, kept in PlayerPrefs.json in the working folder so that they last
    /// across runs. A missing key reads as 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        internal const string FileName = "PlayerPrefs.json";

        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static readonly object _lock = new object();
        private static Store _store;
        private static string _path;

        public static int GetInt(string key)
        {
            lock (_lock)
            {
                int value;
                return Load().ints.TryGetValue(key, out value) ? value : 0;
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (_lock)
            {
                Store store = Load();
                store.strings.Remove(key);
                store.ints[key] = value;
                Save();
            }
        }

        public static string GetString(string key)
        {
            lock (_lock)
            {
                string value;
                return Load().strings.TryGetValue(key, out value) ? value : "";
            }
        }

        public static void SetString(string key, string value)
        {
            lock (_lock)
            {
                Store store = Load();
                store.ints.Remove(key);
                store.strings[key] = value ?? "";
                Save();
            }
        }

        /// <summary>
        /// Drops the values held in memory; the next use reads the file again (Engine.Reset).
        /// </summary>
        internal static void Forget()
        {
            lock (_lock)
            {
                _store = null;
                _path = null;
            }
        }

        private static Store Load()
        {
            if (_store != null)
            {
                return _store;
            }
            _path = Path.Combine(Directory.GetCurrentDirectory(), FileName);
            _store = new Store();
            if (File.Exists(_path))
            {
                try
                {
                    Store read = JsonSerializer.Deserialize<Store>(File.ReadAllText(_path));
                    if (read != null)
                    {
                        _store.ints = read.ints ?? _store.ints;
                        _store.strings = read.strings ?? _store.strings;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("PlayerPrefs: cannot read " + _path + ", starting empty: " + e.Message);
                }
            }
            return _store;
        }

        private static void Save()
        {
            string text = JsonSerializer.Serialize(_store, new JsonSerializerOptions { WriteIndented = true });
            string temp = _path + ".tmp";
            File.WriteAllText(temp, text);
            File.Move(temp, _path, true);
        }
    }

    /// <summary>
    /// The screen size in pixels; set it to play another device.
    /// </summary>
    public static class Screen
    {
        internal const int DefaultWidth = 1024;
        internal const int DefaultHeight = 768;

        public static int width { get; set; } = DefaultWidth;

        public static int height { get; set; } = DefaultHeight;
    }

    /// <summary>
    /// The pointer as the scripts read it: a press (touch) shows as mouse button 0 going down,
    /// for exactly one frame, at mousePosition (pixels, y up from the bottom of the screen).
    /// </summary>
    public static class Input
    {
        internal static bool _buttonDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _buttonDown;
        }

        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// The game runs as on a device, against the iOS stand-in.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.IPhonePlayer; }
        }

        /// <summary>
        /// The stand-in opens nothing: it prints the address.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        IPhonePlayer = 8
    }

    /// <summary>
    /// The game clock: time is the start of the current frame in seconds; each frame lasts 1/60 s.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return Engine.FrameSeconds; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    /// <summary>
    /// The device model. Unknown matches no model; set it to play a given device.
    /// </summary>
    public static class iPhoneSettings
    {
        public static iPhoneGeneration generation { get; set; }
    }

    public enum iPhoneGeneration
    {
        Unknown = 0,
        iPhone4 = 8,
        iPodTouch4Gen = 9,
        iPad2Gen = 10,
        iPhone4S = 11,
        iPad3Gen = 12,
        iPhone5 = 13,
        iPodTouch5Gen = 14,
        iPadMini1Gen = 15,
        iPad4Gen = 16,
        iPhone6 = 21,
        iPhone6Plus = 22
    }

    /// <summary>
    /// Yielded by a coroutine: it resumes once the game clock has moved on that many seconds.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Names a component's place in the editor's Add Component menu; "" keeps it out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
