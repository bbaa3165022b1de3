using System.Collections.Generic;

/// <summary>
/// One recipe as read from a recipes list in Resources/Data.
/// </summary>
[System.Serializable]
public class ConanRecipe {
    public string name;
    public string img;
    public string cost;
    public string level;
    public List<string> teaches = new List<string>();
    public List<string> requirements = new List<string>();

    /// <summary>
    /// A cost of 0 marks a recipe that is found in the world instead of learned.
    /// </summary>
    public bool foundInWorld() {
        return cost == "0";
    }
}
