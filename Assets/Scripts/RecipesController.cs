/*
 * Loads six recipe categories from JSON text assets under Resources/Data, indexes every recipe by
 * name for lookup, and fills a UI grid with one prefab button per recipe of the chosen category.
 * Start parses all lists, builds the name map, then shows category 0. Later, CategorySelected and
 * SortingClicked rebuild the grid from the stored lists using the shared sorting and currentIndex
 * fields. The grid is emptied before each rebuild, and its RectTransform is resized to fit the row
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RecipesController : MonoBehaviour
{
    public GameObject RecipeItemPrefab;
    public GameObject RecipeGridLayout;

    List<ConanRecipe> survivalRecipes;
    List<ConanRecipe> constructionRecipes;
    List<ConanRecipe> weaponRecipes;
    List<ConanRecipe> armorRecipes;
    List<ConanRecipe> religionRecipes;
    List<ConanRecipe> decorationRecipes;

    /// <summary>
    /// Maps a recipe name to its recipe across all six categories; it is filled once in Start and
    /// read by GetRecipeByName. When a name appears more than once, the first one added wins, in
    /// the order survival, construction, weapon, decoration, armor, religion.
    /// </summary>
    Dictionary<string,ConanRecipe> nameRecipeMap = new Dictionary<string, ConanRecipe>();
    // Start is called before the first frame update
    void Start()
    {
        TextAsset targetFile = Resources.Load<TextAsset>("Data/recipes-survival");
        // Each file must hold a top-level JSON array. Resources.Load returns null for a missing
        // asset, and ToString then throws before any later category loads.
        survivalRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Recipes Survival: " + survivalRecipes.Count);

        targetFile = Resources.Load<TextAsset>("Data/recipes-construction");
        constructionRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Recipes Construction: " + constructionRecipes.Count);

        targetFile = Resources.Load<TextAsset>("Data/recipes-weapon");
        weaponRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Recipes Weapons: " + weaponRecipes.Count);

        targetFile = Resources.Load<TextAsset>("Data/recipes-decoration");
        decorationRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Recipes Decoration: " + decorationRecipes.Count);

        targetFile = Resources.Load<TextAsset>("Data/recipes-armor");
        armorRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Armor Decoration: " + armorRecipes.Count);

        targetFile = Resources.Load<TextAsset>("Data/recipes-religion");
        religionRecipes = new List<ConanRecipe>(getJsonArray<ConanRecipe>(targetFile.ToString()));
        print("Religion Decoration: " + religionRecipes.Count);

        for (int i = 0; i < survivalRecipes.Count; i++)
        {
            ConanRecipe recipe = survivalRecipes[i];
            // Add would throw on a duplicate key, so ContainsKey guards it; the same check in each
            // loop keeps the earliest recipe for a name.
            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        for (int i = 0; i < constructionRecipes.Count; i++)
        {
            ConanRecipe recipe = constructionRecipes[i];
            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        for (int i = 0; i < weaponRecipes.Count; i++)
        {
            ConanRecipe recipe = weaponRecipes[i];
            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        for (int i = 0; i < decorationRecipes.Count; i++)
        {
            ConanRecipe recipe = decorationRecipes[i];
            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        for (int i = 0; i < armorRecipes.Count; i++)
        {
            ConanRecipe recipe = armorRecipes[i];

            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        for (int i = 0; i < religionRecipes.Count; i++)
        {
            ConanRecipe recipe = religionRecipes[i];

            if (!nameRecipeMap.ContainsKey(recipe.name))
            {
                nameRecipeMap.Add(recipe.name, recipe);
            }
        }

        // Shows construction recipes (index 0) sorted by level, since sorting starts at 0.
        CategorySelected(0);
    }

    /// <summary>
    /// JsonUtility cannot parse a top-level array, so the text is wrapped as the value of an
    /// "array" field and read back through Wrapper&lt;T&gt;. For input [{...},{...}] it parses {
    /// "array": [{...},{...}]}.
    /// </summary>
    public T[] getJsonArray<T>(string json)
    {
        string newJson = "{ \"array\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.array;
    }

    /// <summary>
    /// Marked Serializable so JsonUtility can fill its public field; the field name must match the
    /// key written by getJsonArray.
    /// </summary>
    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }

    /// <summary>
    /// Sort mode: 0 by level, 1 by name, 2 by cost. It starts at 0, and currentIndex keeps the last
    /// category shown so a sort change can redraw it.
    /// </summary>
    int sorting;
    int currentIndex;
    public void SortingClicked()
    {
        // Cycles 0 to 1 to 2 and back to 0, then redraws the current category in the new order.
        if (sorting == 2)
            sorting = 0;
        else
            sorting++;
        CategorySelected(currentIndex);
    }

    public void CategorySelected(int index)
    {
        currentIndex = index;
        clearGrid();

        List<ConanRecipe> recipes;
        // Index 0 and any value not listed fall to construction.
        switch (index)
        {
            case 1: recipes = decorationRecipes; break;
            case 2: recipes = survivalRecipes; break;
            case 3: recipes = weaponRecipes; break;
            case 4: recipes = armorRecipes; break;
            case 5: recipes = religionRecipes; break;
            default: recipes = constructionRecipes; break;
        }

        // OrderBy with ToList builds a new list, so the stored category lists keep their load
        // order. Level and cost are strings parsed as long for numeric order, so "10" sorts after
        // "9". A value that is not a whole number makes long.Parse throw.
        switch (sorting)
        {
            case 1: recipes = recipes.OrderBy(o => o.name).ToList(); break;
            case 0: recipes = recipes.OrderBy(o => long.Parse(o.level)).ToList(); break;
            case 2: recipes = recipes.OrderBy(o => long.Parse(o.cost)).ToList(); break;
        }

        for (int i = 0; i < recipes.Count; i++)
        {
            ConanRecipe Recipe = recipes[i];
            // The button is instantiated without a parent, then attached with worldPositionStays
            // false so it takes the grid's local layout instead of keeping world coordinates.
            GameObject RecipeButton = Instantiate(RecipeItemPrefab);
            RecipeButton.GetComponent<RecipeItemScript>().SetRecipe(Recipe);
            RecipeButton.transform.SetParent(RecipeGridLayout.transform,false);
        }

        RectTransform gridRect = RecipeGridLayout.GetComponent<RectTransform>();
        // Each row is 261 units tall. For 3 recipes, height is 783 and the y position is -391,
        // because integer division truncates toward zero; the grid is shifted down by half its
        // height.
        int height = 261 * recipes.Count;
        gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, height);
        gridRect.anchoredPosition = new Vector2(0, -height / 2);
    }

    /// <summary>
    /// Returns null for unknown names instead of throwing.
    /// </summary>
    internal ConanRecipe GetRecipeByName(string recipeName)
    {
        if (nameRecipeMap.ContainsKey(recipeName))
            return nameRecipeMap[recipeName];
        else
            return null;
    }

    private void clearGrid()
    {
        // Walks children from last to first because DestroyImmediate removes each one at once,
        // which would shift later indices under a forward loop.
        for (int i = RecipeGridLayout.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(RecipeGridLayout.transform.GetChild(i).gameObject);
        }
    }
}
