using UnityEngine;
using UnityEngine.UI;

public class MultiTogglerScript : MonoBehaviour {
    public Toggle[] Switches;

    // Start is called before the first frame update
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        
    }

    /// <summary>
    /// Setting isOn raises each toggle's onValueChanged only when the value actually changes.
    /// </summary>
    public void ToggleChanged(bool value) {
        foreach (Toggle toggle in Switches) {
            toggle.isOn = value;
        }
    }
}
