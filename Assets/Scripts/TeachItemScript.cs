/*
 * Grid button for one name a recipe teaches. It shows the name as an item, as a resource, or as
 * bare text when neither lookup found it, and a click opens the matching detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class TeachItemScript : MonoBehaviour
{
    ConanItem item;
    ConanResource mat;
    public Image image;
    public TextMeshProUGUI title;
    public TextMeshProUGUI linkOKText;
    public TextMeshProUGUI linkFAILText;


    public void SetItem(ConanItem item, ConanResource mat, string itemName)
    {
        this.item = item;
        this.mat = mat;

        // When both are non-null, the item branch runs, so the item is shown and is also what a
        // click opens.
        if (item == null && mat == null)
        {
            title.SetText(itemName);
        } else if (item != null)
        {
            if (item.img != null)
            {
                image.sprite = Resources.Load<Sprite>("Images/Shared/" + item.img);
            }
            title.SetText(item.name);
        } else if (mat != null)
        {
            if (mat.img != null)
            {
                image.sprite = Resources.Load<Sprite>("Images/Shared/" + mat.img);
            }
            title.SetText(mat.name);
        }

        // Exactly one of the two link labels is active, depending on whether either lookup found
        // something.
        linkOKText.gameObject.SetActive(item != null || mat != null);
        linkFAILText.gameObject.SetActive(item == null && mat == null);
    }

    public void Clicked()
    {
        // Does nothing when neither an item nor a resource was found.
        if (item != null)
        {
            FindObjectOfType<ItemsInfoScript>().loadItem(item);
        }
        else
        if (mat != null)
        {
            
            FindObjectOfType<ResourceInfoScript>().loadItem(mat);
        }
    }
}
