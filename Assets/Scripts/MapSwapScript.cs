using UnityEngine;
using UnityEngine.UI;

public class MapSwapScript : MonoBehaviour {
    public Sprite map1;
    public Sprite map2;
    public Image image;
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Compares by name, so any sprite not named like map1 switches to map1.
    /// </summary>
    public void Clicked() {
        if (image.sprite.name == map1.name) {
            image.sprite = map2;
        }
        else {
            image.sprite = map1;
        }
    }
}
