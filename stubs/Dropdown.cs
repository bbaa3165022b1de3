// Stand-in for the UI package's Dropdown: its list of options.
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Dropdown : MonoBehaviour {
        public List<OptionData> options = new List<OptionData>();

        public void AddOptions(List<OptionData> options) {
            this.options.AddRange(options);
        }

        public class OptionData {
            public string text;

            public OptionData(string text) {
                this.text = text;
            }
        }
    }
}
