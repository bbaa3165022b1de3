/*
 * One grid button for a resource: it shows the resource's image and name, and on click opens the
 * resource detail panel found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResourceItemScript : MonoBehaviour
{
    private ConanResource res;
    public Image image;
    public TextMeshProUGUI title;

    internal void SetResource(ConanResource res)
    {
        this.res = res;

        // A null img keeps the prefab's default sprite.
        if (res.img != null)
        {
            image.sprite = Resources.Load<Sprite>("Images/Shared/" + res.img);
        }
        title.SetText(res.name);
    }

    public void Clicked()
    {
        FindObjectOfType<ResourceInfoScript>().loadItem(res);
    }
}
