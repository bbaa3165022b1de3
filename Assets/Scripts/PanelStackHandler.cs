using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelStackHandler : MonoBehaviour {
    /// <summary>
    /// Open panels, newest on top; back handling pops from here, so panels that were not pushed are
    /// never closed by back.
    /// </summary>
    Stack<GameObject> stack = new Stack<GameObject>();
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // On Android the hardware back button is delivered as the Escape key.
        if (Input.GetKeyDown(KeyCode.Escape))
            backPressed();
    }
    void backPressed() {
        if (stack.Count == 0) {
            // With nothing left to close, Android sends the app to the background rather than
            // ending it.
            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass ajc = new AndroidJavaClass(
                "com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity =
                    ajc.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call<bool>("moveTaskToBack", true);
            } else {
                Application.Quit();
            }
        } else {
            GameObject go = stack.Pop();
            // Enabling the popped panel's Tweener is the only change made to it here.
            go.GetComponent<WhiteCat.Tween.Tweener>().enabled = true;
            showPanels();
        }
    }
    public void onForward(GameObject go) {
        print("Forward: " + go.name);
        // Panels whose name contains "-NoBack" stay off the stack, so back never closes them.
        if (go.name.Contains("-NoBack"))
            return;
        stack.Push(go);
        if (stack.Count > 2)
            hidePanels();
    }
    void hidePanels() {
        GameObject[] panels = stack.ToArray();
        // ToArray lists newest first, so index 0 and 1 stay visible; with four panels, the oldest
        // two get alpha 0.
        for (int i = 2; i < panels.Length; ++i) {
            panels[i].GetComponent<CanvasGroup>().alpha = 0;
        }
    }
    void showPanels() {
        if (stack.Count == 0)
            return;
        GameObject[] panels = stack.ToArray();
        panels[0].GetComponent<CanvasGroup>().alpha = 1;
        if (panels.Length >= 2)
            panels[1].GetComponent<CanvasGroup>().alpha = 1;
    }
    public void onBackward(GameObject go) {
        if (stack.Count == 0)
            return;
        // Only the top panel is popped; any other panel leaves the stack unchanged.
        if (stack.Peek().Equals(go)) {
            stack.Pop();
            print("Backward: " + go.name + " popped");
        } else {
            print("Backward: " + go.name);
        }
        showPanels();
    }
}
