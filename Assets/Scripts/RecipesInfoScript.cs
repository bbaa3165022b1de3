/*
 * Fills a recipe detail panel with a picture, name, cost or world-found text, level, a grid of
 * taught entries and up to three requirement icons, then opens the panel through its tween. Each
 * taught name is resolved through MainController as both an item and a resource, and each
 * TeachItemScript decides which one to show. Clicking a requirement icon reloads the panel with
 * the recipe named after that icon's sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using WhiteCat.Tween;

public class RecipesInfoScript : MonoBehaviour
{
    public Tweener ItemInfoPanelTween;
    public Image infoImage;
    public TextMeshProUGUI infoTitle;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI costText;
    public TextMeshProUGUI noReqText;
    public GameObject TeachItemPrefab;
    public GameObject TeachGridLayout;
    public MainController mainController;
    public Image[] reqArray;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void clearGrid()
    {
        for (int i = TeachGridLayout.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(TeachGridLayout.transform.GetChild(i).gameObject);
        }
    }

    internal void loadItem(ConanRecipe recipe, bool tween = true)
    {
        // Removes the previous recipe's taught entries before new ones are added.
        clearGrid();
        // A null img shows the generic help icon instead.
        if (recipe.img != null)
        {
            infoImage.sprite = Resources.Load<Sprite>("Images/Shared/" + recipe.img);
        }
        else
        {
            infoImage.sprite = Resources.Load<Sprite>("Images/ic_menu_help");
        }

        infoTitle.SetText(recipe.name);

        if (recipe.foundInWorld())
        {
            costText.SetText("Found in World");
        } else {
            costText.SetText("Cost: " + recipe.cost);
        }
        
        levelText.SetText("Level: " + recipe.level);

        // Both lookups run for every taught name. Either result may be null, and the button shows
        // the bare name when both are.
        foreach (string teach in recipe.teaches)
        {
            ConanItem item = mainController.GetItemByName(teach);
            ConanResource resource = mainController.GetResourceByName(teach);
            GameObject teachButton = Instantiate(TeachItemPrefab);
            teachButton.GetComponent<TeachItemScript>().SetItem(item, resource,teach);
            teachButton.transform.SetParent(TeachGridLayout.transform, false);
        }

        RectTransform gridRect = TeachGridLayout.GetComponent<RectTransform>();
        // Uses the same 261-unit row height and half-height offset as the recipe list grid; for 2
        // taught entries the grid is 522 tall at y -261.
        int height = 261 * recipe.teaches.Count;
        gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, height);
        gridRect.anchoredPosition = new Vector2(0, -height / 2);

        //Requirements
        bool hasReq = recipe.requirements.Count > 0;
       
        noReqText.gameObject.SetActive(!hasReq);
        // All three slots are hidden first so icons from the previously shown recipe do not stay
        // visible; the object toggled is each icon's parent. Only the first three requirements get
        // a slot.
        reqArray[0].gameObject.transform.parent.gameObject.SetActive(false);
        reqArray[1].gameObject.transform.parent.gameObject.SetActive(false);
        reqArray[2].gameObject.transform.parent.gameObject.SetActive(false);

        if (hasReq)
        {
            reqArray[0].sprite = Resources.Load<Sprite>("Images/Shared/" + recipe.requirements[0]);
            reqArray[0].gameObject.transform.parent.gameObject.SetActive(true);

            if (recipe.requirements.Count > 1)
            {
                reqArray[1].sprite = Resources.Load<Sprite>("Images/Shared/" + recipe.requirements[1]);
                reqArray[1].gameObject.transform.parent.gameObject.SetActive(true);
            }

            if (recipe.requirements.Count > 2)
            {
                reqArray[2].sprite = Resources.Load<Sprite>("Images/Shared/" + recipe.requirements[2]);
                reqArray[2].gameObject.transform.parent.gameObject.SetActive(true);
            }
        }

        // Passing false leaves the tween untouched, which is how RequirementClicked switches
        // recipes.
        if (tween) {
            ItemInfoPanelTween.enabled = true;
        }
    }

    public void RequirementClicked(int i)
    {
        // The loaded sprite's name is used as the recipe name, so requirement image names must
        // match recipe names for the lookup to find a recipe.
        string recipeName = reqArray[i].sprite.name;
        ConanRecipe recipe = FindObjectOfType<MainController>().GetRecipeByName(recipeName);
        loadItem(recipe, false);
    }
}
