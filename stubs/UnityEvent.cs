// Stand-in for the engine's UnityEngine.Events.UnityEvent: listeners called in order.
namespace UnityEngine.Events {
    public class UnityEvent {
        UnityAction listeners;

        public void AddListener(UnityAction call) {
            listeners += call;
        }

        public void Invoke() {
            listeners?.Invoke();
        }
    }
}
