// Stand-in for the engine's Transform: parent, children and local placement.
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        public Transform parent { get; internal set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) {
            return children[index];
        }

        /// <summary>
        /// Moves this object under parent, or to the scene's root when parent is null.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays) {
            if (this.parent != null)
                this.parent.children.Remove(this);
            else
                Host.roots.Remove(gameObject);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
            else
                Host.roots.Add(gameObject);
        }
    }
}
