/*
 * Fills a resource detail panel and sizes its layout by hand. loadItem sets the image, title, id,
 * stack and weight, showing "n/a" for empty values, and combines the description with any notes.
 * It shows the source text and one crafting-bench entry per crafting source when present. It then
 * sums the estimated block heights into the main layout's height before opening the panel through
 * its tween. resizeToText estimates text height from character count rather than measuring the
 * rendered text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using WhiteCat.Tween;

public class ResourceInfoScript : MonoBehaviour
{
    public Tweener ItemInfoPanelTween;
    public Image infoImage;
    public TextMeshProUGUI infoTitle;
    public TextMeshProUGUI idText;
    public TextMeshProUGUI stackText;
    public TextMeshProUGUI weightText;
    public TextMeshProUGUI descText;
    public GameObject headerSource;
    public GameObject headerCraftingSource;
    public TextMeshProUGUI sourceText;
    public GameObject mainLayout;
    public GameObject craftingContainer;
    public GameObject craftingBenchPrefab;

    /// <summary>
    /// True only for non-null, non-empty strings; whitespace alone counts as a value.
    /// </summary>
    private bool hasValue(string value)
    {
        return value != null && value.Length > 0;
    }

    internal void loadItem(ConanResource res)
    {
        // Running layout height, starting at 380 and growing as each variable-height block is
        // added.
        int baseHeights = 380;
        if (hasValue(res.img))
        {
            infoImage.sprite = Resources.Load<Sprite>("Images/Shared/" + res.img);
        }
        else
        {
            infoImage.sprite = Resources.Load<Sprite>("Images/ic_menu_help");
        }

        infoTitle.SetText(res.name);

        if (hasValue(res.id))
        {
            idText.SetText(res.id);
        }
        else
        {
            idText.SetText("n/a");
        }

        if (hasValue(res.stackSize))
        {
            stackText.SetText(res.stackSize);
        }
        else
        {
            stackText.SetText("n/a");
        }

        if (hasValue(res.weight))
        {
            weightText.SetText(res.weight);
        }
        else
        {
            weightText.SetText("n/a");
        }

        string descTextCombined = res.description;
        if (hasValue(res.note))
        {
            // Notes follow a blank line, so resizeToText also adds 50 for the double newline.
            descTextCombined += "\n\nNotes: " + res.note;
        }
        descText.SetText(descTextCombined);
        baseHeights += resizeToText(descText.gameObject, descTextCombined);


        //Disable/Enable Sources
        if (hasValue(res.source))
        {
            headerSource.SetActive(true);
            sourceText.gameObject.SetActive(true);
            sourceText.SetText(res.source);
            baseHeights += resizeToText(sourceText.gameObject, res.source);
        }
        else
        {
            headerSource.SetActive(false);
            sourceText.gameObject.SetActive(false);
        }

        //Crafting Sources!
        headerCraftingSource.SetActive(res.sources.Count > 0);
        craftingContainer.SetActive(res.sources.Count > 0);

        // Old bench entries are removed even when the new resource has no crafting sources.
        clearContainer();

        if (res.sources.Count > 0)
        {
            int totalHeight = 0;
            foreach (ConanCraftingSource source in res.sources)
            {
                GameObject prefab = Instantiate(craftingBenchPrefab);
                // Each bench's Init returns its own height. The sum sizes the container and is
                // added to the layout total.
                totalHeight += prefab.GetComponent<CraftingBenchPrefabScript>().Init(source);
                prefab.transform.SetParent(craftingContainer.transform, false);
            }
            craftingContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(1070, totalHeight);
            baseHeights += totalHeight;
        }

        // A fixed 200 is added at the end. For example, a 120-character description with no notes,
        // no source and no crafting gives 380 + 170 + 200 = 750.
        baseHeights += 200;
        mainLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, baseHeights);


        ItemInfoPanelTween.enabled = true;
    }

    /// <summary>
    /// Maps character count to a height bucket and adds 50 when the text holds a blank line, so a
    /// 300-character text with a blank line gets 350 + 50 = 400. The text object is set to 1070
    /// wide by that height, and the height is returned for the caller's total.
    /// </summary>
    private int resizeToText(GameObject textObject, string text)
    {
        int height = 0;
        int len = text.Length;
        if (len < 100)
        {
            height = 100;
        }
        else if (len < 150)
        {
            height = 170;
        }
        else if (len < 250)
        {
            height = 220;
        }
        else if (len < 500)
        {
            height = 350;
        }
        else
        {
            height = 500;
        }

        //Adjust for new lines
        if (text.Contains("\n\n"))
        {
            height += 50;
        }

        textObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1070, height);

        return height;
    }


    private void clearContainer()
    {
        // Loops backward because DestroyImmediate removes children at once.
        for (int i = craftingContainer.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(craftingContainer.transform.GetChild(i).gameObject);
        }
    }
}
