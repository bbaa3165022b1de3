/*
 * Builds a lettered and numbered grid over the map and slides its coordinate labels as the parent
 * map pans and zooms. Start creates one divider and one label per letter in each of two strips:
 * letters A to Z in CoordsTop and numbers 1 to 26 in CoordsSide. When the parent's position or
 * scale moves enough, Update shifts the two label strips against the pan and switches label size
 * between full and half.
 */
using UnityEngine;
using TMPro;

public class MapGridScript : MonoBehaviour {
    public GameObject mapDividerPrefab;
    public GameObject mapCoordLabel;
    public GameObject CoordsSide;
    public GameObject CoordsTop;
    public GameObject Dividers;
    /// <summary>
    /// Raw pan offsets and scale from the last update that did work. They are stored before the
    /// division by scale, so later comparisons use the same units.
    /// </summary>
    private float lastX;
    private float lastY;
    private float lastScale;
    private string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";


    // Start is called before the first frame update
    void Start () {
        // Dividers sit 77 apart, starting one step in from -1024: the first is at -947 and the
        // 26th at 978. Labels start at -970 and step by 77 to 955.
        int lineOffset = 77;
        int startXPos = -1024;
        int coordXPos = -970;
        // One column and one row per letter; the coordinate helpers below also assume that many
        // children per strip.
        for (int i= 0; i < letters.Length; i++) {
            GameObject newLine = Instantiate(mapDividerPrefab);
            newLine.transform.SetParent(Dividers.transform, false);
            newLine.transform.localPosition = new Vector3(startXPos + (lineOffset * (i + 1)), 0, 0);

            GameObject newCoord = Instantiate(mapCoordLabel);
            newCoord.GetComponentInChildren<TextMeshProUGUI>().SetText(letters[i].ToString());
            newCoord.transform.SetParent(CoordsTop.transform, false);
            newCoord.transform.localPosition = new Vector3(coordXPos + (lineOffset * i), 0, 0);
        }

        // The second strip of dividers is rotated 180 degrees and laid along the y axis from 947
        // down to -978, with labels 1 to 26 running from 970 down to -955.
        startXPos = 1024;
        coordXPos = 970;
        for (int i = 0; i < letters.Length; i++) {
            GameObject newLine = Instantiate(mapDividerPrefab);
            newLine.transform.SetParent(Dividers.transform, false);
            newLine.transform.localRotation = Quaternion.Euler(0, 0, 180);
            newLine.transform.localPosition = new Vector3(0, startXPos - (lineOffset * (i + 1)), 0);

            GameObject newCoord = Instantiate(mapCoordLabel);
            newCoord.GetComponentInChildren<TextMeshProUGUI>().SetText((i+1).ToString());
            newCoord.transform.SetParent(CoordsSide.transform ,false);
            newCoord.transform.localPosition = new Vector3(0, coordXPos - (lineOffset * i), 0);
        }
    }

    // Update is called once per frame
    void Update () {
        // Pan and zoom come from the parent transform. The 20 and -20 below are a fixed offset
        // added to the counter-pan.
        Vector3 map = this.transform.parent.transform.localPosition;
        float mapScale = this.transform.parent.transform.localScale.x;
        
        float newX = 20 - (map.x);
        float newY = -20 - (map.y);

        // Skips all work unless pan or scale has moved by more than 0.1 since the last update,
        // which also limits how often the two print calls run.
        if (Mathf.Abs(lastX - newX) > 0.1 || Mathf.Abs(lastY - newY) > 0.1 || Mathf.Abs(lastScale - mapScale) > 0.1) {
            lastX = newX; 
            lastY = newY;
            lastScale = mapScale;

            // Example: map.x of -380 at scale 2 gives newX 400, which is stored as lastX, then 200
            // after division and 204 after the scale nudge. A map.y of 100 gives -120, then -60,
            // then -64.
            newX = newX / mapScale;
            newY = newY / mapScale;
            newX = Mathf.Clamp(newX, -1000f, 1000);
            newY = Mathf.Clamp(newY, -1000f, 1000);

            if (mapScale > 1) {
                newX += mapScale * 2;
                newY -= mapScale * 2;
            }

            // A scale of exactly 2 matches neither branch, so labels keep their current size at
            // that scale.
            if (mapScale > 2) {
                downSizeCoords();
            }
            else if (mapScale < 2) {
                upSizeCoords();
            }
            
            print("X:" + newX + "  MX: " + map.x);
            print("Y:" + newY + "  MY: " + map.y);

            CoordsTop.transform.localPosition = new Vector3(0, newY, 0);
            CoordsSide.transform.localPosition = new Vector3(newX, 0, 0);
        }
    }

    private void upSizeCoords() {
        // Only the first top label is checked. Both strips are assumed to share one scale and to
        // hold one child per letter, or GetChild throws.
        if (CoordsTop.transform.GetChild(0).transform.localScale.x == 1) {
            return;
        }
        for (int i=0; i< letters.Length; i++) {
            CoordsTop.transform.GetChild(i).transform.localScale = new Vector3(1, 1, 1);
            CoordsSide.transform.GetChild(i).transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Same guard as in upSizeCoords, but checking for half scale, so repeated calls while zoomed
    /// in return at once.
    /// </summary>
    private void downSizeCoords() {
        if (CoordsTop.transform.GetChild(0).transform.localScale.x == .5) {
            return;
        }
        for (int i = 0; i < letters.Length; i++) {
            CoordsTop.transform.GetChild(i).transform.localScale = new Vector3(.5f, .5f, .5f);
            CoordsSide.transform.GetChild(i).transform.localScale = new Vector3(.5f, .5f, .5f);
        }
    }
}
