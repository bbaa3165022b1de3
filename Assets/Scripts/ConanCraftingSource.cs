using System.Collections.Generic;

/// <summary>
/// A crafting bench and the recipes that make a resource there.
/// </summary>
[System.Serializable]
public class ConanCraftingSource {
    public string bench;
    public List<ConanCraftingRecipe> recipes = new List<ConanCraftingRecipe>();
}
