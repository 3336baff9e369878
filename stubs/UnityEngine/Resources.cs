// Stand-in for Unity's Resources and PlayerPrefs (not Unity's code). Resources reads
// Resources/<path>.<ext> beside the program: .json/.txt a TextAsset, .png a blank Texture2D,
// .wav an AudioClip, .prefab a blank GameObject that carries the MonoBehaviour named like the file.
// PlayerPrefs are kept in a file in the cache folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object Load(string path)
        {
            if (!loaded.ContainsKey(path))
            {
                string dir = Path.Combine(root, Path.GetDirectoryName(path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                loaded[path] = file == null ? null : LoadFile(file);
            }
            return loaded[path];
        }

        public static Object[] LoadAll(string path)
        {
            // A missing folder throws here, whereas Unity's LoadAll returns an empty array.
            return Directory.GetFiles(Path.Combine(root, path), "*", SearchOption.AllDirectories)
                .Select(f => Load(Path.GetRelativePath(root, Path.ChangeExtension(f, null)))).ToArray();
        }

        static Object LoadFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".json":
                case ".txt":
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".png":
                    return new Texture2D { name = name };
                case ".wav":
                    return new AudioClip { name = name };
                case ".prefab":
                    GameObject go = new GameObject(name);
                    Engine.roots.Remove(go.transform);
                    Type type = Type.GetType(name);
                    if (type != null && typeof(MonoBehaviour).IsAssignableFrom(type))
                        go.Attach((Component)Activator.CreateInstance(type));
                    return go;
            }
            return null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs;

        static string file { get { return Path.Combine(Application.temporaryCachePath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Prefs()
        {
            if (prefs == null)
            {
                prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
            }
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs().TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Prefs()[key] = value; }
        /// <summary>
        /// Only Save writes the file, so values set after the last Save are lost on exit. Unity
        /// also writes them when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(file, Prefs().Select(kv => kv.Key + " " + kv.Value)); }
    }
}
