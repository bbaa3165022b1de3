// Stand-in for the engine's UnityEngine.Object: names, copies, removal and lookup in the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// Copies a GameObject's whole hierarchy; fields that point into it point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)(Object)original, copies);
            foreach (Object o in copies.Values) {
                for (System.Type type = o.GetType(); type != typeof(Object); type = type.BaseType) {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        object value = field.GetValue(o);
                        if (value is Object target && copies.TryGetValue(target, out Object found)) {
                            field.SetValue(o, found);
                        } else if (value is Object[] targets) {
                            Object[] relinked = (Object[])targets.Clone();
                            for (int i = 0; i < relinked.Length; i++) {
                                if (relinked[i] != null && copies.TryGetValue(relinked[i], out found))
                                    relinked[i] = found;
                            }
                            field.SetValue(o, relinked);
                        }
                    }
                }
            }
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies) {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copy.components.Clear();
            copies[original] = copy;
            foreach (Component component in original.components) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            foreach (Transform child in original.transform.children) {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>
        /// Takes a GameObject out of its parent and the scene at once.
        /// </summary>
        public static void DestroyImmediate(Object obj) {
            ((GameObject)obj).transform.SetParent(null, false);
            Host.roots.Remove((GameObject)obj);
        }

        /// <summary>
        /// The first component of that type on an object active in the hierarchy, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object {
            return Host.All().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }
}
