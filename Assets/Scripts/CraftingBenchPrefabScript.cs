/*
 * Fills a bench panel with one recipe row per recipe, adding each row's returned height plus 5 of
 * spacing, then sizes the content area to that total and the panel to 110 more, and returns the
 * panel height.
 */
using UnityEngine;
using TMPro;

public class CraftingBenchPrefabScript : MonoBehaviour {
    public TextMeshProUGUI benchTitle;
    public GameObject recipeContent;
    public GameObject recipePrefab;
    

    public int Init(ConanCraftingSource source) {
        int height = 0;
        benchTitle.SetText(source.bench);
        foreach (ConanCraftingRecipe recipe in source.recipes) {
            GameObject newRecipe = Instantiate(recipePrefab);
            height += newRecipe.GetComponent<RecipeEntryPrefabScript>().Init(recipe) + 5;

            newRecipe.transform.SetParent(recipeContent.transform, false);
        }
        // Example: three rows of 200 give a content height of 3 × 205 = 615 and a panel height of
        // 725.
        recipeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(1060, height);
        height += 110;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1060, height);
        return height;
    }
}
