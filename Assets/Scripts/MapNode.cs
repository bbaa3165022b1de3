/// <summary>
/// One map point: its subtype names the icon, lat and lng place it.
/// </summary>
[System.Serializable]
public class MapNode {
    public string subtype;
    public float lat;
    public float lng;
}
