/*
 * Loads tips from a JSON text asset, adds one dropdown option per tip in file order, and shows the
 * first tip; LoadTips displays the tip at a given index.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TipsController : MonoBehaviour
{
    List<ConanTips> tips;
    public Dropdown dropDown;
    public TextMeshProUGUI tipsText;
    public RectTransform wrapper;

    // Start is called before the first frame update
    void Start()
    {
        TextAsset targetFile = Resources.Load<TextAsset>("Data/tips");
        tips = new List<ConanTips>(getJsonArray<ConanTips>(targetFile.ToString()));

        List<Dropdown.OptionData> menuOptions = new List<Dropdown.OptionData>();
        
        // Options follow list order, so an option's position matches the tip index passed to
        // LoadTips, as long as the dropdown held no options before AddOptions appends these.
        foreach (ConanTips tip in tips)
        {
            menuOptions.Add(new Dropdown.OptionData(tip.name));
        }

        dropDown.AddOptions(menuOptions);

        LoadTips(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public T[] getJsonArray<T>(string json)
    {
        string newJson = "{ \"array\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.array;
    }

    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }

    public void LoadTips(int index)
    {
        // The index must be within the tip list, or the list indexer throws. The wrapper is moved
        // to the same fixed local position on every load.
        tipsText.SetText(tips[index].content);
        wrapper.localPosition = new Vector2(0, -2000);
    }
}
