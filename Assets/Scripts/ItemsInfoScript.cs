/*
 * Fills the item detail panel. It loads the sprite from Images/Shared by the item's image name, or
 * a help icon when that name is null. It then sets the title and enables the panel's tween.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using WhiteCat.Tween;

/// <summary>
/// Detail panel for one item: its image and name.
/// </summary>
public class ItemsInfoScript : MonoBehaviour {
    public Tweener ItemInfoPanelTween;
    public Image infoImage;
    public TextMeshProUGUI infoTitle;

    internal void loadItem(ConanItem item) {
        if (item.img != null) {
            infoImage.sprite = Resources.Load<Sprite>("Images/Shared/" + item.img);
        } else {
            infoImage.sprite = Resources.Load<Sprite>("Images/ic_menu_help");
        }

        infoTitle.SetText(item.name);
        ItemInfoPanelTween.enabled = true;
    }
}
