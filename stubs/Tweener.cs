// Stand-in for the WhiteCat tween library's Tweener, as a panel's slide with no duration: once
// enabled it arrives at the far end on the next frame, raises that end's event, disables itself
// and turns round for the next play (ping-pong, stopping at both ends).
using UnityEngine;
using UnityEngine.Events;

namespace WhiteCat.Tween {
    public class Tweener : MonoBehaviour {
        public UnityEvent onForwardToEnding = new UnityEvent();
        public UnityEvent onBackToBeginning = new UnityEvent();
        public float normalizedTime;

        public Tweener() {
            enabled = false;
        }

        void Update() {
            enabled = false;
            normalizedTime = 1 - normalizedTime;
            if (normalizedTime == 1)
                onForwardToEnding.Invoke();
            else
                onBackToBeginning.Invoke();
        }
    }
}
