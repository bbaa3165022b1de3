// Stand-in for the engine's Sprite: an image known by its name; nothing is drawn.
namespace UnityEngine {
    public class Sprite : Object {
    }
}
