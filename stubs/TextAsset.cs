// Stand-in for the engine's TextAsset: the text of a file under Resources.
namespace UnityEngine {
    public class TextAsset : Object {
        readonly string text;

        public TextAsset(string text) {
            this.text = text;
        }

        public override string ToString() {
            return text;
        }
    }
}
