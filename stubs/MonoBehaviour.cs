// Stand-in for the engine's MonoBehaviour: a script whose Start and Update the host calls.
namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        internal bool started;

        public static void print(object message) {
            Debug.Log(message);
        }
    }
}
