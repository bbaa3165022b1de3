/*
 * Shows one recipe's image, name, cost and level in a list entry and, when clicked, hands the
 * stored recipe to the first RecipesInfoScript found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RecipeItemScript : MonoBehaviour {
    ConanRecipe recipe;
    public Image image;
    public TextMeshProUGUI title;
    public TextMeshProUGUI cost;
    public TextMeshProUGUI level;

    public void SetRecipe(ConanRecipe recipe) {
        this.recipe = recipe;
        // With no img, the image keeps whatever sprite it already has.
        if (recipe.img != null) {
            image.sprite = Resources.Load<Sprite>("Images/Shared/" + recipe.img);
        }
        
        title.SetText(recipe.name);

        // Recipes found in the world show that text instead of a cost.
        if (recipe.foundInWorld()) {
            cost.SetText("Found in World");
        }
        else {
            cost.SetText("Cost: " + recipe.cost);
        }
        
        level.SetText("Level: " + recipe.level);
    }

    public void Clicked() {
        FindObjectOfType<RecipesInfoScript>().loadItem(recipe, true);
    }
}
