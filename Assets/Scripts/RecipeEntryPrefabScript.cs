/*
 * Fills one recipe row with its craft time, experience and comma-separated ingredients, and
 * returns a fixed height of 200 for the caller to stack.
 */
using UnityEngine;
using TMPro;

public class RecipeEntryPrefabScript : MonoBehaviour {
    public TextMeshProUGUI xpCraft;
    public TextMeshProUGUI ingredients;

    
    internal int Init(ConanCraftingRecipe recipe) {
        int height = 200;
        xpCraft.SetText("Crafting in " + recipe.time + " granting " + recipe.exp + " xp.");

        string ingredientList = string.Empty;
        // The separator goes only between items: ingredients a, b, c become "a, b, c", and no
        // ingredients give an empty string.
        for (int i = 0; i < recipe.ingredients.Count; i++) {
            ingredientList += recipe.ingredients[i];
            if (i < recipe.ingredients.Count - 1) {
                ingredientList += ", ";
            }
        }

        ingredients.SetText(ingredientList);
        return height;
    }
}
