using System.Collections.Generic;

/// <summary>
/// One resource or material as read from Resources/Data.
/// </summary>
[System.Serializable]
public class ConanResource {
    public string name;
    public string img;
    public string id;
    public string stackSize;
    public string weight;
    public string description;
    public string note;
    public string source;
    public List<ConanCraftingSource> sources = new List<ConanCraftingSource>();
}
