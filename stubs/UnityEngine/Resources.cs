// Stand-in for the Unity engine (UnityEngine): Resources, AssetBundle, TextAsset and AsyncOperation over plain files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>An asset under Application.dataPath/Resources (path without extension); null when there is none.</summary>
        public static Object Load(string path, Type type)
        {
            string file = AssetFiles.Find(Path.Combine(Application.dataPath, "Resources"), path, false);
            return file == null ? null : AssetFiles.Load(file, type, s_cache);
        }

        public static void UnloadUnusedAssets() { s_cache.Clear(); }
    }

    /// <summary>Reads asset files: `.json` = prefab template (a GameObject outside the scene), `.audio` = AudioClip, images = Texture2D, `.shader` = Shader, others = TextAsset.</summary>
    internal static class AssetFiles
    {
        private static readonly string[] s_extensions = { ".json", ".txt", ".bytes", ".xml", ".csv", ".png", ".jpg" };

        public static string Find(string root, string name, bool byFileName)
        {
            string path = Path.Combine(root, name);
            if (File.Exists(path)) return path;
            foreach (string ext in s_extensions)
            {
                if (File.Exists(path + ext)) return path + ext;
            }
            if (!byFileName || !Directory.Exists(root)) return null;
            string wanted = Path.GetFileNameWithoutExtension(name);
            return AllFiles(root).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public static IEnumerable<string> AllFiles(string root)
        {
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
        }

        /// <summary>The asset in the file, as the requested type (a prefab's component when a component type is asked).</summary>
        public static Object Load(string file, Type type, Dictionary<string, Object> cache)
        {
            bool prefab = file.EndsWith(".json", StringComparison.OrdinalIgnoreCase) && type != typeof(TextAsset);
            string key = (prefab ? "prefab:" : "text:") + file;
            if (!cache.TryGetValue(key, out Object asset) || !asset)
            {
                asset = prefab ? Prefab.Read(file) : (Object)Audio(file) ?? (Object)Image(file) ?? (Object)ShaderSource(file) ?? new TextAsset(File.ReadAllBytes(file));
                if (!(asset is Shader)) asset.name = Path.GetFileNameWithoutExtension(file);
                cache[key] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>A `.audio` file is a placeholder sound: its text is the clip's length in seconds.</summary>
        private static AudioClip Audio(string file)
        {
            return file.EndsWith(".audio", StringComparison.OrdinalIgnoreCase) ? AudioClip.FromText(null, File.ReadAllText(file)) : null;
        }

        /// <summary>A `.shader` source file is the shader it declares (`Shader "Name" {...}`), under that name.</summary>
        private static Shader ShaderSource(string file)
        {
            return file.EndsWith(".shader", StringComparison.OrdinalIgnoreCase) ? new Shader { name = File.ReadAllText(file).Split('"')[1] } : null;
        }

        /// <summary>A PNG or JPEG, or a `.texture` file: a blank placeholder image whose text is its width and height.</summary>
        private static Texture2D Image(string file)
        {
            if (file.EndsWith(".texture", StringComparison.OrdinalIgnoreCase))
            {
                string[] size = File.ReadAllText(file).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                return new Texture2D(int.Parse(size[0]), int.Parse(size[1]));
            }
            if (!file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)) return null;
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(File.ReadAllBytes(file));
            return texture;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        internal TextAsset(byte[] bytes) { m_bytes = bytes; }

        public byte[] bytes { get { return m_bytes; } }

        public string text { get { return Decode(m_bytes); } }

        /// <summary>UTF-8 text, without a byte order mark.</summary>
        internal static string Decode(byte[] data)
        {
            bool bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF;
            return bom ? Encoding.UTF8.GetString(data, 3, data.Length - 3) : Encoding.UTF8.GetString(data);
        }
    }

    /// <summary>A bundle is a folder of asset files; assets are named by file name, with or without extension.</summary>
    public class AssetBundle : Object
    {
        private readonly string m_folder;
        private readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        private AssetBundle(string folder) { m_folder = folder; }

        public static AssetBundle LoadFromFile(string path)
        {
            if (Directory.Exists(path)) return new AssetBundle(path) { name = Path.GetFileName(path.TrimEnd('/')) };
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }

        /// <summary>The asset named like the bundle (without extension), or the bundle's only asset.</summary>
        public Object mainAsset
        {
            get
            {
                string[] files = AssetFiles.AllFiles(m_folder).ToArray();
                string main = AssetFiles.Find(m_folder, Path.GetFileNameWithoutExtension(name), true) ?? (files.Length == 1 ? files[0] : null);
                return main == null ? null : AssetFiles.Load(main, typeof(Object), m_loaded);
            }
        }

        public Object[] LoadAll()
        {
            return AssetFiles.AllFiles(m_folder).Select(f => AssetFiles.Load(f, typeof(Object), m_loaded)).ToArray();
        }

        /// <summary>Frees the bundle; with unloadAllLoadedObjects its loaded assets are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_loaded.Values) EngineLoop.DestroyNow(o);
            }
            m_loaded.Clear();
            m_destroyed = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
