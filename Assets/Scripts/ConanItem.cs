/// <summary>
/// Serializable item entry that pairs a name with an image name.
/// </summary>
[System.Serializable]
public class ConanItem {
    public string name;
    public string img;
}
