// Stand-in for the engine's CanvasGroup: the opacity of a panel.
namespace UnityEngine {
    public class CanvasGroup : Behaviour {
        public float alpha = 1;
    }
}
