/*
 * Drives the scene from text lines. Run splits a line into words and acts on the first word. send
 * reaches a component of an object by path through reflection, key queues a key for the host, zoom
 * and pan move the map image, and show prints the hierarchy. Every command that succeeds is
 * followed by exactly one Host.Frame, so Start and Update react before the next line is read. Show
 * prints the same path form that Find reads, so a printed path can be passed back to a command.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using WhiteCat.Tween;

/// <summary>
/// The user's side of the host: runs one command on the scene, then one frame.
/// </summary>
public static class Commands {
    /// <summary>
    /// Returns what show prints, or an empty string for the other commands.
    /// </summary>
    public static string Run(string line) {
        // The count of 4 keeps spaces in the last word, so "send A/B Comp.Set two words" passes
        // "two words" as the value.
        string[] words = line.Split(' ', 4);
        string output = "";
        switch (words[0]) {
            case "send":
                // With no fourth word the value is null, which is only harmless for a
                // parameterless method, since it then converts nothing.
                Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                // A name that KeyCode lacks makes Enum.Parse throw.
                Host.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "zoom":
                // The same factor goes on x and y, so Show, which reads only x, still reports the
                // whole zoom.
                Find("Map/Image").transform.localScale = new Vector3(Number(words[1]), Number(words[1]), 1);
                break;
            case "pan":
                Find("Map/Image").transform.localPosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                break;
            case "show":
                StringBuilder shown = new StringBuilder();
                // With no path every root is shown, the inactive Prefabs holder included.
                if (words.Length > 1)
                    Show(Find(words[1]), words[1], shown);
                else
                    foreach (GameObject root in Host.Roots.ToList())
                        Show(root, root.name, shown);
                output = shown.ToString();
                break;
            default:
                // An unknown command throws before Host.Frame, so no frame runs for it.
                throw new ArgumentException("Unknown command: " + words[0]);
        }
        // The frame gives a pressed key its one frame and lets scripts update after the change.
        Host.Frame();
        return output;
    }

    /// <summary>
    /// Slash-separated names from the scene root; a number picks that child.
    /// </summary>
    public static GameObject Find(string path) {
        string[] names = path.Split('/');
        // First throws when no root or child has the name, and it takes the first of any
        // duplicates.
        GameObject found = Host.Roots.First(root => root.name == names[0]);
        foreach (string name in names.Skip(1)) {
            Transform t = found.transform;
            // A number always means an index, so a child literally named "2" can only be reached
            // as its index.
            found = int.TryParse(name, out int index) ? t.GetChild(index).gameObject
                : Enumerable.Range(0, t.childCount).Select(t.GetChild).First(child => child.gameObject.name == name).gameObject;
        }
        return found;
    }

    /// <summary>
    /// A UI event as the scene binds it: calls that method, or sets that property, of the component.
    /// </summary>
    static void Send(GameObject target, string member, string value) {
        // The member has the form "ComponentType.Member", and the component is matched by its type
        // name.
        string[] parts = member.Split('.');
        Component component = target.GetComponent(parts[0]);
        MethodInfo method = component.GetType().GetMethod(parts[1]);
        if (method != null) {
            // Every parameter is converted from the same value string, e.g. "1.5" becomes 1.5f for
            // a float parameter, whatever the locale.
            method.Invoke(component, method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        } else {
            PropertyInfo property = component.GetType().GetProperty(parts[1]);
            // A name that is neither a public method nor a public property leaves property null,
            // so this throws.
            property.SetValue(component, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// One line per object, depth first: its path, then what the screen shows of it.
    /// </summary>
    static void Show(GameObject go, string path, StringBuilder shown) {
        // The cast relies on every object here having a RectTransform.
        RectTransform rect = (RectTransform)go.transform;
        shown.Append(path);
        // Newlines are escaped so that each object stays on one output line.
        string text = go.GetComponent<TextMeshProUGUI>()?.text;
        if (!string.IsNullOrEmpty(text))
            shown.Append(" text=\"" + text.Replace("\n", "\\n") + "\"");
        Sprite sprite = go.GetComponent<Image>()?.sprite;
        if (sprite != null)
            shown.Append(" sprite=" + sprite.name);
        if (!go.activeSelf)
            shown.Append(" active=false");
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        // Each attribute is printed only when it differs from its default (alpha 1, pos 0, size 0,
        // scale 1), so a plain object prints just its path.
        if (group != null && group.alpha != 1)
            shown.Append(" alpha=" + Text(group.alpha));
        if (rect.localPosition.x != 0 || rect.localPosition.y != 0)
            shown.Append(" pos=" + Text(rect.localPosition.x) + "," + Text(rect.localPosition.y));
        if (rect.sizeDelta.x != 0 || rect.sizeDelta.y != 0)
            shown.Append(" size=" + Text(rect.sizeDelta.x) + "," + Text(rect.sizeDelta.y));
        if (rect.localScale.x != 1)
            shown.Append(" scale=" + Text(rect.localScale.x));
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
            shown.Append(" isOn=" + toggle.isOn.ToString().ToLower());
        Dropdown dropdown = go.GetComponent<Dropdown>();
        if (dropdown != null && dropdown.options.Count > 0)
            shown.Append(" options=" + string.Join("|", dropdown.options.Select(o => o.text)));
        Tweener tween = go.GetComponent<Tweener>();
        if (tween != null)
            shown.Append(tween.normalizedTime == 1 ? " tween=open" : " tween=closed");
        shown.AppendLine();

        // A child whose name its siblings share is shown by its index, as Find takes it.
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) {
            string name = t.GetChild(i).gameObject.name;
            // For example, children A, B, A print as path/0, path/B, path/2, and Find resolves
            // those indices back through GetChild.
            bool shared = Enumerable.Range(0, t.childCount).Count(j => t.GetChild(j).gameObject.name == name) > 1;
            Show(t.GetChild(i).gameObject, path + "/" + (shared ? i.ToString() : name), shown);
        }
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same under every system locale.
    /// </summary>
    static float Number(string text) {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The invariant culture keeps the decimal point as "." so that printed numbers can be fed back
    /// to zoom and pan.
    /// </summary>
    static string Text(float value) {
        return value.ToString(CultureInfo.InvariantCulture);
    }
}
