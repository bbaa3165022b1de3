// Stand-in for the TextMeshPro package's UI text: the text it shows; nothing is drawn.
namespace TMPro {
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour {
        public string text;

        public void SetText(string text) {
            this.text = text;
        }
    }
}
