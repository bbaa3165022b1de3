/*
 * Holds one crafting recipe's time, experience and ingredient names, all as text.
 */
using System.Collections.Generic;

[System.Serializable]
public class ConanCraftingRecipe {
    public string time;
    public string exp;
    public List<string> ingredients = new List<string>();
}
