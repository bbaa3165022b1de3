// Stand-in for the engine's host loop, the part no script calls: it holds the scene, runs frames,
// holds keys down and points Resources at a folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static KeyCode keyDown;
        static KeyCode nextKey;
        static readonly string shippedResources = Path.Combine(System.AppContext.BaseDirectory, "Resources");
        internal static string resourcesFolder = shippedResources;

        public static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>
        /// Empties the scene for a fresh start, with the shipped Resources folder.
        /// </summary>
        public static void Reset() {
            roots.Clear();
            nextKey = KeyCode.None;
            resourcesFolder = shippedResources;
        }

        public static void SetResourcesFolder(string folder) {
            resourcesFolder = folder;
        }

        /// <summary>
        /// The key is down for the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key) {
            nextKey = key;
        }

        /// <summary>
        /// Each active, enabled script gets Start once before its first frame, then Update.
        /// </summary>
        public static void Frame() {
            keyDown = nextKey;
            nextKey = KeyCode.None;
            List<MonoBehaviour> scripts = All().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts) {
                if (script.enabled)
                    Start(script);
            }
            foreach (MonoBehaviour script in scripts) {
                if (script.enabled && script.gameObject.activeInHierarchy) {
                    Start(script);
                    Call(script, "Update");
                }
            }
            keyDown = KeyCode.None;
        }

        static void Start(MonoBehaviour script) {
            if (!script.started) {
                script.started = true;
                Call(script, "Start");
            }
        }

        static void Call(MonoBehaviour script, string method) {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        /// <summary>
        /// Every object of the scene, depth first.
        /// </summary>
        internal static IEnumerable<GameObject> All() {
            return roots.ToList().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject go) {
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));
        }
    }
}
