/// <summary>
/// Serializable tip entry that pairs a name with its text content.
/// </summary>
[System.Serializable]
public class ConanTips {
    public string name;
    public string content;
}
