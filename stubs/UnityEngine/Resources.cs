// Stands in for Unity's Resources: assets under <root>/Resources by path without extension: .prefab (an
// inactive prefab template), .xml (TextAsset), .wav (AudioClip), .ttf (Font).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (s_loaded.TryGetValue(path, out Object asset)) return asset;
            string file = Path.Combine(Engine.RootFolder, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".prefab"))
            {
                List<GameObject> tops = SceneFile.Read(file + ".prefab");
                asset = tops.Count > 0 ? tops[0] : null;
            }
            else if (File.Exists(file + ".xml"))
            {
                asset = new TextAsset { text = File.ReadAllText(file + ".xml") };
            }
            else if (File.Exists(file + ".wav"))
            {
                asset = new AudioClip();
            }
            else if (File.Exists(file + ".ttf"))
            {
                asset = new Font();
            }
            if (asset != null)
            {
                asset.name = name;
                s_loaded[path] = asset;
            }
            return asset;
        }

        /// <summary>
        /// Does nothing and returns void; Unity unloads assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }
}
