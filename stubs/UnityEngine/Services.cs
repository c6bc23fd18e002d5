// Stand-in for part of Unity's engine: Input, Time, Screen, Application, PlayerPrefs, Resources, Debug and Social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // One finger at most; the host sets it (Engine.Touch) and the frame loop ages it.
    public static class Input
    {
        internal static Touch? touch;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            if (index != 0 || !touch.HasValue) throw new ArgumentException("Index out of bounds.");
            return touch.Value;
        }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        // As on a phone: a finger that is down counts as mouse button 0.
        public static bool GetMouseButton(int button)
        {
            return button == 0 && touch.HasValue && touch.Value.phase != TouchPhase.Ended && touch.Value.phase != TouchPhase.Canceled;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame counts as exactly one sixtieth of a second, and time follows frameCount,
        /// whereas Unity measures both with the real clock.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return Engine.frameCount / 60f; } }
        public static int frameCount { get { return Engine.frameCount; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 in this stub; Unity reports the real display's
        /// resolution.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum SystemLanguage { English, Japanese }

    public static class Application
    {
        /// <summary>
        /// The value is only stored and does not pace any frames, while in Unity it sets the target
        /// frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; }

        /// <summary>
        /// This stub reads only the LANG variable, so English and Japanese are the only results;
        /// Unity asks the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG");
                return lang != null && lang.StartsWith("ja", StringComparison.Ordinal) ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        // There is no renderer: writes a blank (black) PNG the size of the screen.
        public static void CaptureScreenshot(string filename)
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + Screen.width * 3];   // filter byte 0, then black RGB pixels
                for (int y = 0; y < Screen.height; y++) z.Write(row, 0, row.Length);
            }
            var header = new MemoryStream();
            var w = new BinaryWriter(header);
            w.Write(BigEndian(Screen.width));
            w.Write(BigEndian(Screen.height));
            w.Write(new byte[] { 8, 2, 0, 0, 0 });   // 8 bits, RGB, deflate, no filter, no interlace
            using (var file = File.Create(filename))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                PngChunk(file, "IHDR", header.ToArray());
                PngChunk(file, "IDAT", raw.ToArray());
                PngChunk(file, "IEND", new byte[0]);
            }
        }

        static byte[] BigEndian(int v) { return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        static void PngChunk(Stream s, string type, byte[] data)
        {
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            crc ^= 0xFFFFFFFF;
            s.Write(BigEndian(data.Length), 0, 4);
            s.Write(body, 0, body.Length);
            s.Write(BigEndian((int)crc), 0, 4);
        }

        /// <summary>
        /// Unity would close the player; this stub only prints and raises a flag for the host.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Values live in memory and are written to a file (key, type, value per line) on every Set.
    public static class PlayerPrefs
    {
        static string filePath;
        static Dictionary<string, object> values;

        /// <summary>
        /// Unity's PlayerPrefs has no such member; setting it drops the values in memory and
        /// reloads them from that file.
        /// </summary>
        public static string path
        {
            get { Load(); return filePath; }
            set
            {
                filePath = value;
                values = new Dictionary<string, object>();
                if (!File.Exists(value)) return;
                foreach (string line in File.ReadAllLines(value))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    else if (parts[1] == "float") values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
            }
        }

        static void Load()
        {
            if (values != null) return;
            string env = Environment.GetEnvironmentVariable("UNITY_PREFS");
            path = string.IsNullOrEmpty(env) ? "player.prefs" : env;
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "int" : "float";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(filePath, lines);
        }

        public static object Get(string key)
        {
            Load();
            return values.TryGetValue(key, out object value) ? value : null;
        }

        public static bool HasKey(string key) { return Get(key) != null; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key) is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            values[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Load();
            values[key] = value;
            Save();
        }
    }

    public static class Resources
    {
        // Finds Resources/<path>.* beside the program; only audio clips are loaded.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(AudioClip)) return null;
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            if (files.Length == 0) return null;
            Array.Sort(files, StringComparer.Ordinal);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(files[0]) } as T;
        }
    }

    internal class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            Console.WriteLine("[Social] authenticated");
            authenticated = true;
            if (callback != null) callback(true);
        }
    }

    // A local user that signs in at once; reports are printed.
    public static class Social
    {
        internal static LocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("[Social] ReportScore " + board + " " + score.ToString(CultureInfo.InvariantCulture));
            if (callback != null) callback(user.authenticated);
        }

        public static void ReportProgress(string id, double progress, Action<bool> callback)
        {
            Console.WriteLine("[Social] ReportProgress " + id + " " + progress.ToString(CultureInfo.InvariantCulture));
            if (callback != null) callback(user.authenticated);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
