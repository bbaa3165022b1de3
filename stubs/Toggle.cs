// Stand-in for the UI package's Toggle: starts on; a new value raises onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Toggle : MonoBehaviour {
        bool on = true;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn {
            get { return on; }
            set {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
