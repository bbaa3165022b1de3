// Stand-in for the engine's KeyCode: only the keys the scripts read.
namespace UnityEngine {
    public enum KeyCode {
        None,
        Escape
    }
}
