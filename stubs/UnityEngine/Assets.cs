// Stand-in for Unity's asset side: Resources (files under Engine.ResourcesRoot plus registered prefab assets),
// TextAsset, Sprite, AudioClip, RuntimeAnimatorController and PlayerPrefs (a text file in Engine.SaveFolder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityHost;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string m_Text = "";

        public string text { get { return m_Text; } }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_Text); } }
        public override string ToString() { return m_Text; }
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class AudioClip : Object
    {
        internal float m_Length;

        public float length { get { return m_Length; } }
        public bool LoadAudioData() { return true; }
        public bool UnloadAudioData() { return true; }
    }

    public class RuntimeAnimatorController : Object { }

    public static class Resources
    {
        static readonly string[] s_Images = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif" };
        static readonly string[] s_Audios = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };
        static readonly string[] s_Texts = { ".txt", ".json", ".bytes", ".csv", ".xml" };

        // 路径（小写、无扩展名）→ 文件；Unity 的 Resources 路径不区分大小写
        static Dictionary<string, List<string>> s_Index;
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache()
        {
            s_Index = null;
            s_Cache.Clear();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Engine.GetAsset(path.Trim('/'));
                if (go != null)
                {
                    if (!typeof(Component).IsAssignableFrom(type))
                        return go;
                    foreach (Component c in go.m_Components)
                    {
                        if (type.IsInstanceOfType(c))
                            return c;
                    }
                    return null;
                }
                if (type != typeof(Object))
                    return null;
            }
            List<string> files;
            if (!Index.TryGetValue(Key(path), out files))
                return null;
            foreach (string file in files)
            {
                Object o = LoadFile(file, type);
                if (o != null)
                    return o;
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Key(path);
            List<string> files = new List<string>();
            foreach (KeyValuePair<string, List<string>> kv in Index)
            {
                int slash = kv.Key.LastIndexOf('/');
                if ((slash < 0 ? "" : kv.Key.Substring(0, slash)) == dir)
                    files.AddRange(kv.Value);
            }
            files.Sort((a, b) => string.CompareOrdinal(Path.GetFileNameWithoutExtension(a), Path.GetFileNameWithoutExtension(b)));
            List<T> result = new List<T>();
            foreach (string file in files)
            {
                T o = LoadFile(file, typeof(T)) as T;
                if (o != null)
                    result.Add(o);
            }
            return result.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        static string Key(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

        static Dictionary<string, List<string>> Index
        {
            get
            {
                if (s_Index != null)
                    return s_Index;
                s_Index = new Dictionary<string, List<string>>();
                string root = Engine.ResourcesRoot;
                if (!Directory.Exists(root))
                    return s_Index;
                List<string> all = new List<string>(Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories));
                all.Sort(StringComparer.Ordinal);
                foreach (string file in all)
                {
                    if (file.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                        continue;
                    string rel = Path.GetRelativePath(root, file);
                    string key = Key(Path.ChangeExtension(rel, null));
                    List<string> list;
                    if (!s_Index.TryGetValue(key, out list))
                        s_Index[key] = list = new List<string>();
                    list.Add(file);
                }
                return s_Index;
            }
        }

        // 每个文件只创建一次（游戏按引用比较 Sprite）
        static Object LoadFile(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Type kind = Array.IndexOf(s_Images, ext) >= 0 ? typeof(Sprite)
                : Array.IndexOf(s_Audios, ext) >= 0 ? typeof(AudioClip)
                : Array.IndexOf(s_Texts, ext) >= 0 ? typeof(TextAsset) : null;
            if (kind == null || !type.IsAssignableFrom(kind))
                return null;
            Object o;
            if (s_Cache.TryGetValue(file, out o))
                return o;
            if (kind == typeof(Sprite))
                o = new Sprite();
            else if (kind == typeof(AudioClip))
                o = new AudioClip { m_Length = WavLength(file) };
            else
                o = new TextAsset { m_Text = File.ReadAllText(file, Encoding.UTF8) };
            o.name = Path.GetFileNameWithoutExtension(file);
            s_Cache[file] = o;
            return o;
        }

        // WAV 的片长（数据字节数 / 每秒字节数）；读不出来时为 0
        static float WavLength(string file)
        {
            try
            {
                byte[] b = File.ReadAllBytes(file);
                if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF")
                    return 0f;
                int byteRate = 0;
                for (int p = 12; p + 8 <= b.Length;)
                {
                    string id = Encoding.ASCII.GetString(b, p, 4);
                    int size = BitConverter.ToInt32(b, p + 4);
                    if (id == "fmt " && p + 16 <= b.Length)
                        byteRate = BitConverter.ToInt32(b, p + 16);
                    if (id == "data")
                        return byteRate > 0 ? (float)Math.Min(size, b.Length - p - 8) / byteRate : 0f;
                    p += 8 + size + (size & 1);
                }
            }
            catch (IOException)
            {
            }
            return 0f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> s_Strings = new Dictionary<string, string>();

        static string FilePath { get { return Path.Combine(Engine.SaveFolder, "PlayerPrefs.txt"); } }

        public static int GetInt(string key) { int v; return s_Ints.TryGetValue(key, out v) ? v : 0; }
        public static string GetString(string key) { string v; return s_Strings.TryGetValue(key, out v) ? v : ""; }
        public static bool HasKey(string key) { return s_Ints.ContainsKey(key) || s_Strings.ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            s_Strings.Remove(key);
            s_Ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            s_Ints.Remove(key);
            s_Strings[key] = value ?? "";
            Save();
        }

        public static void DeleteKey(string key)
        {
            s_Ints.Remove(key);
            s_Strings.Remove(key);
            Save();
        }

        // 每行：类型 \t 键 \t 值（i=整数，s=字符串；\ \t \n \r 转义）
        public static void Save()
        {
            if (Engine.SaveFolder == null)
                return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, int> kv in s_Ints)
                sb.Append("i\t").Append(Escape(kv.Key)).Append('\t').Append(kv.Value).Append('\n');
            foreach (KeyValuePair<string, string> kv in s_Strings)
                sb.Append("s\t").Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        internal static void Load()
        {
            s_Ints.Clear();
            s_Strings.Clear();
            if (!File.Exists(FilePath))
                return;
            foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3)
                    continue;
                if (p[0] == "i")
                    s_Ints[Unescape(p[1])] = int.Parse(p[2]);
                else
                    s_Strings[Unescape(p[1])] = Unescape(p[2]);
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
