// Stand-in for the UI package's Image: the sprite it shows; nothing is drawn.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public Sprite sprite;
    }
}
