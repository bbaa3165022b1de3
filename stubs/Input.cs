// Stand-in for the engine's Input: a key is down for the one frame the host holds it.
namespace UnityEngine {
    public static class Input {
        public static bool GetKeyDown(KeyCode key) {
            return key == Host.keyDown;
        }
    }
}
