// Stand-in for Unity's asset side: Resources (files under <app>/Assets/Resources plus registered prefab assets),
// TextAsset, Sprite, AudioClip, RuntimeAnimatorController and PlayerPrefs (a JSON file in Engine.SaveFolder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityHost;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string m_Text;

        public string text { get { return m_Text; } }
    }

    // 游戏 new Sprite()（CollectionCtrl.cs:49），所以有公有的无参构造
    public class Sprite : Object { }

    // 资源里的音频都是空白的占位文件（片长 0）
    public class AudioClip : Object
    {
        /// <summary>
        /// This stub always returns true without doing anything; in Unity the result reports
        /// whether the unload succeeded.
        /// </summary>
        public bool UnloadAudioData() { return true; }
    }

    public class RuntimeAnimatorController : Object { }

    public static class Resources
    {
        static readonly string s_Root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
        static readonly string[] s_Exts = { ".png", ".wav", ".txt" };
        static readonly Type[] s_Kinds = { typeof(Sprite), typeof(AudioClip), typeof(TextAsset) };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void ClearCache() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            GameObject go = Engine.GetAsset(path);
            if (go != null)
                return typeof(Component).IsAssignableFrom(type) ? go.m_Components.Find(type.IsInstanceOfType) : go;
            for (int i = 0; i < s_Exts.Length; i++)
            {
                Object o = type.IsAssignableFrom(s_Kinds[i]) ? LoadFile(Path.Combine(s_Root, path + s_Exts[i])) : null;
                if (o != null)
                    return o;
            }
            return null;
        }

        // 文件夹里的文件按名字排序
        public static T[] LoadAll<T>(string path) where T : Object
        {
            // A missing folder makes Directory.GetFiles throw DirectoryNotFoundException, while
            // Unity's LoadAll returns an empty array.
            string[] files = Directory.GetFiles(Path.Combine(s_Root, path));
            Array.Sort(files, StringComparer.Ordinal);
            List<T> result = new List<T>();
            foreach (string file in files)
            {
                if (LoadFile(file) is T o)
                    result.Add(o);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Nothing is unloaded here, whereas Unity frees assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        // 每个文件只创建一次（游戏按引用比较 Sprite）；name 为不带扩展名的文件名
        static Object LoadFile(string file)
        {
            Object o;
            if (s_Cache.TryGetValue(file, out o) || !File.Exists(file))
                return o;
            switch (Path.GetExtension(file))
            {
                case ".png": o = new Sprite(); break;
                case ".wav": o = new AudioClip(); break;
                case ".txt": o = new TextAsset { m_Text = File.ReadAllText(file) }; break;
                default: return null;
            }
            o.name = Path.GetFileNameWithoutExtension(file);
            return s_Cache[file] = o;
        }
    }

    // 每次改动都写回 <SaveFolder>/PlayerPrefs.txt（键 → 整数或字符串）
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

        static string FilePath { get { return Path.Combine(Engine.SaveFolder, "PlayerPrefs.txt"); } }

        public static int GetInt(string key) { object v; return s_Prefs.TryGetValue(key, out v) && v is int i ? i : 0; }
        public static string GetString(string key) { object v; return s_Prefs.TryGetValue(key, out v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void DeleteKey(string key) { Set(key, null); }

        static void Set(string key, object value)
        {
            if (value == null)
                s_Prefs.Remove(key);
            else
                s_Prefs[key] = value;
            // The whole table is rewritten on every change, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save or application quit.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(s_Prefs));
        }

        internal static void Load()
        {
            s_Prefs.Clear();
            if (!File.Exists(FilePath))
                return;
            foreach (KeyValuePair<string, JsonElement> kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                s_Prefs[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? kv.Value.GetInt32() : kv.Value.GetString();
        }
    }
}
