// Stand-in for the engine's Resources: reads assets from files under the host's Resources folder.
using System.IO;

namespace UnityEngine {
    public static class Resources {
        /// <summary>
        /// The file of that path with any extension, as a TextAsset or a Sprite; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object {
            string folder = Path.Combine(Host.resourcesFolder, Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllText(files[0])) : new Sprite();
            asset.name = Path.GetFileName(path);
            return (T)asset;
        }
    }
}
