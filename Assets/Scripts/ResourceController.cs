/*
 * Loads resource and material entries from two JSON text assets, indexes both by name, and lists
 * one category at a time as prefab buttons in a resizable grid. Start parses the files, builds the
 * map, then shows index 0. CategorySelected clears and rebuilds the grid on each call.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceController : MonoBehaviour
{
    public GameObject ResourceItemPrefab;
    public GameObject ResourceGridLayout;

    List<ConanResource> resourceData;
    List<ConanResource> materialData;
    /// <summary>
    /// Maps a name to its entry across both lists. Resources are added first, so a material that
    /// shares a resource's name is skipped.
    /// </summary>
    Dictionary<string, ConanResource> nameMap = new Dictionary<string, ConanResource>();
    
    // Start is called before the first frame update
    void Start()
    {
        TextAsset targetFile = Resources.Load<TextAsset>("Data/resources");
        resourceData = new List<ConanResource>(getJsonArray<ConanResource>(targetFile.ToString()));
        print("Resources: " + resourceData.Count);

        TextAsset materialsFile = Resources.Load<TextAsset>("Data/materials");
        materialData = new List<ConanResource>(getJsonArray<ConanResource>(materialsFile.ToString()));
        print("Resources: " + materialData.Count);

        for (int i = 0; i < resourceData.Count; i++)
        {
            ConanResource res = resourceData[i];
            if (!nameMap.ContainsKey(res.name))
            {
                nameMap.Add(res.name, res);
            }
        }

        for (int i = 0; i < materialData.Count; i++)
        {
            ConanResource res = materialData[i];
            if (!nameMap.ContainsKey(res.name))
            {
                nameMap.Add(res.name, res);
            }
        }

        CategorySelected(0);
    }


    public void CategorySelected(int index)
    {
        clearGrid();

        // Index 0 selects resources; every other index selects materials.
        List<ConanResource> resources = index == 0 ? resourceData : materialData;

        for (int i = 0; i < resources.Count; i++)
        {
            ConanResource Resource = resources[i];
            GameObject ResourceButton = Instantiate(ResourceItemPrefab);
            ResourceButton.GetComponent<ResourceItemScript>().SetResource(Resource);
            ResourceButton.transform.SetParent(ResourceGridLayout.transform,false);
        }

        RectTransform gridRect = ResourceGridLayout.GetComponent<RectTransform>();
        // Rows are 261 units tall; for 4 entries the grid is 1044 tall and placed at y -522.
        int height = 261 * resources.Count;
        gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, height);
        gridRect.anchoredPosition = new Vector2(0, -height / 2);
    }

    private void clearGrid()
    {
        // Loops backward because DestroyImmediate removes each child at once.
        for (int i = ResourceGridLayout.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(ResourceGridLayout.transform.GetChild(i).gameObject);
        }
    }

    public T[] getJsonArray<T>(string json)
    {
        // Wraps the top-level JSON array in an object, because JsonUtility only reads objects.
        string newJson = "{ \"array\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.array;
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }

    internal ConanResource GetResourceByName(string name)
    {
        // Returns null when the name is in neither list.
        if (nameMap.ContainsKey(name))
            return nameMap[name];
        else
            return null;
    }
}
