// Stand-in for the engine's GameObject: a named node of the scene with components and an active flag.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        /// <summary>
        /// A new object stands at the scene's root, with a RectTransform as on a UI canvas.
        /// </summary>
        public GameObject(string name) {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Host.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type) {
            return components.Find(c => c.GetType().Name == type);
        }

        public T GetComponentInChildren<T>() {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++) {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }
}
