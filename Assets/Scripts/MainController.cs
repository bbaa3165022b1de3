using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Looks recipes, resources and items up by name for the detail panels.
/// </summary>
public class MainController : MonoBehaviour {
    public RecipesController recipesController;
    public ResourceController resourceController;

    /// <summary>
    /// The first item of a name wins.
    /// </summary>
    Dictionary<string, ConanItem> nameItemMap = new Dictionary<string, ConanItem>();

    // Start is called before the first frame update
    void Start() {
        TextAsset targetFile = Resources.Load<TextAsset>("Data/items");
        ConanItem[] items = recipesController.getJsonArray<ConanItem>(targetFile.ToString());
        print("Items: " + items.Length);

        foreach (ConanItem item in items) {
            if (!nameItemMap.ContainsKey(item.name)) {
                nameItemMap.Add(item.name, item);
            }
        }
    }

    internal ConanRecipe GetRecipeByName(string recipeName) {
        return recipesController.GetRecipeByName(recipeName);
    }

    internal ConanResource GetResourceByName(string name) {
        return resourceController.GetResourceByName(name);
    }

    /// <summary>
    /// Returns null for an unknown name.
    /// </summary>
    internal ConanItem GetItemByName(string name) {
        if (nameItemMap.ContainsKey(name))
            return nameItemMap[name];
        else
            return null;
    }
}
