// Stand-in for the engine's RectTransform: a Transform with a size; anchored at its parent's centre.
namespace UnityEngine {
    public class RectTransform : Transform {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
