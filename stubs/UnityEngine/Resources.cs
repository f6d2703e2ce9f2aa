// Stand-in for the Unity engine (UnityEngine): Resources (files under UnityPlayer.ResourcesFolder and
// host-registered prefabs), TextAsset, AudioClip (length from the WAV header) and PlayerPrefs (a text file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads prefabs, text assets and WAV clip lengths from host-registered prefabs and files under
    /// UnityPlayer.ResourcesFolder, and caches text and audio per file. PlayerPrefs keep typed
    /// values in memory and rewrite a tab-separated text file on each set.
    /// </summary>
    public class TextAsset : Object
    {
        internal string path;
        /// <summary>
        /// The file is read again on every access, unlike Unity, where a TextAsset holds its
        /// contents once loaded.
        /// </summary>
        public string text => File.ReadAllText(path);
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name, float length, int frequency = 44100)
        {
            this.name = name; this.length = length; this.frequency = frequency;
        }
        public float length { get; }
        public int frequency { get; }

        /// <summary>
        /// Reads only the WAV header to get a length, with no sample data, unlike Unity's decoded
        /// clip. For example, 176400 data bytes with 2 channels at 16 bits and 44100 Hz give 1
        /// second.
        /// </summary>
        internal static AudioClip FromWav(string file)
        {
            using var r = new BinaryReader(File.OpenRead(file));
            int channels = 2, rate = 44100, bits = 16; long data = 0;
            if (new string(r.ReadChars(4)) != "RIFF") return null;
            r.ReadInt32();
            if (new string(r.ReadChars(4)) != "WAVE") return null;
            while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
            {
                string id = new string(r.ReadChars(4)); uint size = r.ReadUInt32();
                long next = r.BaseStream.Position + size + (size & 1);
                if (id == "fmt ") { r.ReadInt16(); channels = r.ReadInt16(); rate = r.ReadInt32(); r.ReadInt32(); r.ReadInt16(); bits = r.ReadInt16(); }
                else if (id == "data") { data = Math.Min(size, r.BaseStream.Length - r.BaseStream.Position); break; }
                r.BaseStream.Position = next;
            }
            float len = rate > 0 && channels > 0 && bits > 0 ? (float)data / (channels * (bits / 8)) / rate : 0;
            return new AudioClip(Path.GetFileNameWithoutExtension(file), len, rate);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        internal static void ClearCache() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// Only prefabs, text files and WAV files load here, and every other type gives null,
        /// unlike Unity, which loads any asset type.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/').Trim('/');
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                var p = UnityPlayer.Prefab(path);
                if (p != null) return p;
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                var f = Find(path, ".xml", ".txt", ".bytes", ".json", ".csv");
                if (f != null) return Cached("t:" + f, () => new TextAsset { name = Path.GetFileNameWithoutExtension(f), path = f });
            }
            if (type.IsAssignableFrom(typeof(AudioClip)))
            {
                var f = Find(path, ".wav");
                if (f != null) return Cached("a:" + f, () => AudioClip.FromWav(f));
            }
            return null;
        }
        /// <summary>
        /// Unloads nothing and returns an operation that has already finished.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };

        static Object Cached(string key, Func<Object> make)
        {
            if (!cache.TryGetValue(key, out var o) || !o) cache[key] = o = make();
            return o;
        }

        static string Find(string path, params string[] exts)
        {
            string root = UnityPlayer.ResourcesFolder ?? "";
            foreach (var e in exts) { var f = Path.Combine(root, path + e); if (File.Exists(f)) return f; }
            // Unity's resource paths are case-insensitive: walk the folders ignoring case.
            string dir = root;
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!Directory.Exists(dir)) return null;
                dir = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                if (dir == null) return null;
            }
            if (!Directory.Exists(dir)) return null;
            foreach (var e in exts)
            {
                var f = Directory.GetFiles(dir).FirstOrDefault(x => string.Equals(Path.GetFileName(x), parts[^1] + e, StringComparison.OrdinalIgnoreCase));
                if (f != null) return f;
            }
            return null;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static void Load()
        {
            values.Clear();
            var path = UnityPlayer.PlayerPrefsPath;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), v = Unescape(p[2]);
                values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }

        public static void Save()
        {
            var path = UnityPlayer.PlayerPrefsPath;
            if (path == null) return;
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            var sb = new StringBuilder();
            foreach (var kv in values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            var tmp = path + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), Encoding.UTF8);
            File.Move(tmp, path, true);
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        /// <summary>
        /// Writes the file on every call, unlike Unity, which writes on Save or on quit.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }
    }
}
