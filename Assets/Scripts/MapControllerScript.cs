/*
 * Loads map points from a JSON resource at startup, turns each into an icon under the Nodes
 * object, and keeps those icons grouped so they can be rescaled or hidden later. Start must run
 * addOffsetValues before addMapNodes, because node placement interpolates through the offset
 * table. Every placed icon goes into allItems, which Update rescales through adjustToScale as the
 * Map object zooms. Icons whose subtype has a case in the switch also go into one per-subtype
 * list, which a public Switch method passes to FilterItems to show or hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MapControllerScript : MonoBehaviour {

    public RectTransform CanvasRect;
    public GameObject Nodes;
    public GameObject Map;
    public GameObject MapItemPrefab;
    /// <summary>
    /// Pairs of (absolute vertical offset threshold, fraction) with keys strictly ascending.
    /// addMapNodes interpolates between neighbouring pairs, so keep them sorted and never repeat
    /// a key.
    /// </summary>
    private List<KeyValuePair<int, float>> offsetScaling;
    /// <summary>
    /// Every icon created by addMapNodes, whatever its subtype. adjustToScale rescales all of them,
    /// while the per-subtype lists below hold only icons whose subtype matched a switch case.
    /// </summary>
    private List<GameObject> allItems = new List<GameObject>();
    private static Dictionary<string, int> ld;
    /// <summary>
    /// One list per subtype, filled by the switch in addMapNodes and read only by the matching
    /// Switch method. An icon sits in at most one of these lists.
    /// </summary>
    private List<GameObject> ironItems = new List<GameObject>();
    private List<GameObject> crystalItems = new List<GameObject>();
    private List<GameObject> coalitems = new List<GameObject>();
    private List<GameObject> brimstoneitems = new List<GameObject>();
    private List<GameObject> starMetalitems = new List<GameObject>();
    private List<GameObject> iceitems = new List<GameObject>();
    private List<GameObject> blackiceitems = new List<GameObject>();
    private List<GameObject> obsidianitems = new List<GameObject>();
    private List<GameObject> dragons = new List<GameObject>();
    private List<GameObject> spiders = new List<GameObject>();
    private List<GameObject> rocknose = new List<GameObject>();
    private List<GameObject> rhinos = new List<GameObject>();
    private List<GameObject> elephants = new List<GameObject>();
    private List<GameObject> locust = new List<GameObject>();
    private List<GameObject> scorpion = new List<GameObject>();
    private List<GameObject> skeleton = new List<GameObject>();
    private List<GameObject> frostGiant = new List<GameObject>();
    private List<GameObject> cavesSpider = new List<GameObject>();
    private List<GameObject> cavesSpiderBoss = new List<GameObject>();
    private List<GameObject> cavesCroc = new List<GameObject>();
    private List<GameObject> cavesExile = new List<GameObject>();
    private List<GameObject> cavesUndead = new List<GameObject>();
    private List<GameObject> cavesUndeadKappa = new List<GameObject>();
    private List<GameObject> cavesImp = new List<GameObject>();
    private List<GameObject> cavesDreg = new List<GameObject>();
    private List<GameObject> shrineMitra = new List<GameObject>();
    private List<GameObject> shrineSet = new List<GameObject>();
    private List<GameObject> shrineYog = new List<GameObject>();
    private List<GameObject> teachMitra = new List<GameObject>();
    private List<GameObject> teachSet = new List<GameObject>();
    private List<GameObject> teachYog = new List<GameObject>();
    private List<GameObject> teachYmir = new List<GameObject>();
    private List<GameObject> teachDerketo = new List<GameObject>();
    private List<GameObject> barbCamps = new List<GameObject>();
    private List<GameObject> barbVillages = new List<GameObject>();
    private List<GameObject> obelisks = new List<GameObject>();
    private List<GameObject> tArcher = new List<GameObject>();
    private List<GameObject> tArmorer = new List<GameObject>();
    private List<GameObject> tBlacksmith = new List<GameObject>();
    private List<GameObject> tCarpenter = new List<GameObject>();
    private List<GameObject> tCook = new List<GameObject>();
    private List<GameObject> tEntertainer = new List<GameObject>();
    private List<GameObject> tPriest = new List<GameObject>();
    private List<GameObject> tSherpa = new List<GameObject>();
    private List<GameObject> tSmelter = new List<GameObject>();
    private List<GameObject> tTanner = new List<GameObject>();
    private List<GameObject> tTaskmaster = new List<GameObject>();
    private List<GameObject> tWarrior = new List<GameObject>();
    /// <summary>
    /// Records which icon size is applied, so adjustToScale rewrites scales only when a threshold
    /// is crossed and not every frame. It starts true, so the first change happens only once the
    /// map's x scale exceeds 3.
    /// </summary>
    private bool largeIcons = true;

    /// <summary>
    /// The offset table must be filled before addMapNodes reads it while placing icons.
    /// </summary>
    void Start () {
        addOffsetValues();
        addMapNodes();
    }

    /// <summary>
    /// JsonUtility fills only serializable types through public fields, so both the attribute and
    /// the public array field are needed for the wrapper to be populated.
    /// </summary>
    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }

    /// <summary>
    /// JsonUtility cannot parse a top-level JSON array, so the text is wrapped as the value of an
    /// array field and the array is read back from the wrapper. For input [1,2] the parsed text is
    /// { "array": [1,2]}, giving a two-element result. The input must itself be a JSON array, and
    /// the key must stay array to match Wrapper.
    /// </summary>
    public T[] getJsonArray<T>(string json)
    {
        string newJson = "{ \"array\": " + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
        return wrapper.array;
    }

    /// <summary>
    /// Checks the map scale every frame. adjustToScale does no list work unless a threshold is
    /// crossed.
    /// </summary>
    void Update () {
        adjustToScale(Map.transform.localScale);
    }

    /// <summary>
    /// Uses two thresholds: icons shrink to half size once x scale exceeds 3 and return to full
    /// size only when it drops below 2.5. A scale between 2.5 and 3 keeps whichever size is already
    /// applied, so icons do not flip back and forth each frame. Only the x component is read, and
    /// largeIcons makes each list pass run once per crossing.
    /// </summary>
    public void adjustToScale(Vector3 localScale) {
        if (localScale.x > 3f && largeIcons) {
            foreach (GameObject item in allItems) {
                item.transform.localScale = new Vector3(.5f,.5f,1);
            }
            largeIcons = false;
            Debug.Log("Making Map POIs Smaller");
        }
        else if (localScale.x < 2.5f && !largeIcons) {
            foreach(GameObject item in allItems) {
                item.transform.localScale = new Vector3(1, 1, 1);
            }
            Debug.Log("Making Map POIs Larger");
            largeIcons = true;
        }
    }

    /// <summary>
    /// Builds the table read by addMapNodes. Each key is an absolute scaled-lat value, and each
    /// value is the fraction by which the vertical position is pulled toward zero. Fractions fall
    /// from 0.30 to 0 around 540–550 and turn negative beyond that, which makes the factor exceed 1
    /// and pushes far points outward instead.
    /// </summary>
    private void addOffsetValues() {
        offsetScaling = new List<KeyValuePair<int, float>>();
        offsetScaling.Add(new KeyValuePair<int, float>(0, 0.30f));
        offsetScaling.Add(new KeyValuePair<int, float>(50, 0.26f));
        offsetScaling.Add(new KeyValuePair<int, float>(100, 0.25f));
        offsetScaling.Add(new KeyValuePair<int, float>(150, 0.24f));
        offsetScaling.Add(new KeyValuePair<int, float>(200, 0.23f));
        offsetScaling.Add(new KeyValuePair<int, float>(300, 0.21f));
        offsetScaling.Add(new KeyValuePair<int, float>(350, 0.19f));
        offsetScaling.Add(new KeyValuePair<int, float>(400, 0.15f));
        offsetScaling.Add(new KeyValuePair<int, float>(450, 0.125f));
        offsetScaling.Add(new KeyValuePair<int, float>(500, 0.07f));
        offsetScaling.Add(new KeyValuePair<int, float>(520, 0.03f));
        offsetScaling.Add(new KeyValuePair<int, float>(530, 0.01f));
        // Two neighbouring zero entries make the interval from 540 to 550 a flat zero, leaving
        // positions there unchanged.
        offsetScaling.Add(new KeyValuePair<int, float>(540, 0.00f));
        offsetScaling.Add(new KeyValuePair<int, float>(550, 0.00f));
        offsetScaling.Add(new KeyValuePair<int, float>(560, -0.02f));
        offsetScaling.Add(new KeyValuePair<int, float>(570, -0.05f));
        offsetScaling.Add(new KeyValuePair<int, float>(590, -0.1f));
        offsetScaling.Add(new KeyValuePair<int, float>(600, -0.13f));
        offsetScaling.Add(new KeyValuePair<int, float>(610, -0.15f));
        offsetScaling.Add(new KeyValuePair<int, float>(620, -0.2f));
        offsetScaling.Add(new KeyValuePair<int, float>(640, -0.29f));
        offsetScaling.Add(new KeyValuePair<int, float>(650, -0.33f));
        offsetScaling.Add(new KeyValuePair<int, float>(655, -0.37f));
        offsetScaling.Add(new KeyValuePair<int, float>(660, -0.40f));
        offsetScaling.Add(new KeyValuePair<int, float>(670, -0.48f));
    }

    /// <summary>
    /// Reads Data/mapnodes from a Resources folder, merges all seven category arrays into one list,
    /// and creates one icon per node except for three skipped subtypes. Each icon's sprite is
    /// loaded by subtype name. Its position comes from scaling lat and lng and applying the offset
    /// table, and some subtype families get a size override. Every icon is filed into allItems and
    /// at most one category list. offsetScaling must already be built.
    /// </summary>
    private void addMapNodes() {
        TextAsset mapNodesJson = Resources.Load<TextAsset>("Data/mapnodes");
        // JsonUtility fills MapNodes by matching field names. If the Data/mapnodes asset is
        // absent, mapNodesJson is null and this line throws.
        MapNodes nodes = JsonUtility.FromJson<MapNodes>(mapNodesJson.ToString());
        List<MapNode> allNodes = new List<MapNode>();
        // The order of these AddRange calls sets creation order, and therefore sibling order under
        // Nodes; in Unity UI, later siblings draw on top of earlier ones.
        allNodes.AddRange(nodes.resource);
        allNodes.AddRange(nodes.cave);
        allNodes.AddRange(nodes.shrine);
        allNodes.AddRange(nodes.npc);
        allNodes.AddRange(nodes.creature);
        allNodes.AddRange(nodes.obelisk);
        allNodes.AddRange(nodes.thralls);

        // Scale factors that turn lat and lng into local canvas units. When placed, lat becomes
        // the vertical coordinate and lng the horizontal one.
        float x_mul = 7.938404619437185f;
        float y_mul = 5.676640253345473f;

        float largest =0;
        foreach (MapNode node in allNodes) {
            // These three subtypes get no icon and are left out of allItems and every list.
            if (node.subtype.Equals("kudo")) {
                continue;
            }

            if (node.subtype.Equals("hyena")) {
                continue;
            }

            if (node.subtype.Equals("shaleback_nest")) {
                continue;
            }

            // The sprite path is Images/Map/ plus the exact subtype, inside a Resources folder. A
            // missing sprite is only logged, and the icon is still created with a null sprite.
            Sprite sprite = Resources.Load<Sprite>("Images/Map/" + node.subtype);
            if (sprite == null) {
                print("Missing Sprite: " + node.subtype);
            }

            float moved_x = node.lat * x_mul;
            float moved_y = node.lng * y_mul;

            // move off the x axis
            float offset = 0;
            float indexPercentage = 0;
            float change = 0;
            // The table is keyed on the absolute scaled lat, so points on either side of zero get
            // the same fraction for the same distance.
            float offsetMul = System.Math.Abs(moved_x);
            // Finds the pair whose keys strictly bracket offsetMul and linearly interpolates its
            // fraction; stopping at Count - 1 keeps the i + 1 index in range. Example: offsetMul
            // 120.7 lies between 100 and 150. The (int) cast truncates it to 120, offset becomes 1
            // - 20/50 = 0.6, change is 0.25 - 0.24 = 0.01, and indexPercentage = 0.24 + 0.01 * 0.6
            // = 0.246. A value exactly on a key, zero, or 670 and above matches no pair and leaves
            // indexPercentage at 0.
            for (int i = 0; i < offsetScaling.Count - 1; i++) {
                if (offsetMul > offsetScaling[i].Key) {
                    if (offsetMul < offsetScaling[i + 1].Key) {
                        int steps = offsetScaling[i + 1].Key - offsetScaling[i].Key;
                        offset = (int)offsetMul - offsetScaling[i].Key;
                        // Inverted so that offset is the weight of the lower key's fraction: 1 at
                        // the lower key, falling toward 0 near the upper key.
                        offset = 1f - (offset/steps);
                        // Lower fraction minus upper fraction: positive where the table falls, and
                        // zero on the flat interval from 540 to 550.
                        change = offsetScaling[i].Value - offsetScaling[i + 1].Value;
                        indexPercentage = offsetScaling[i + 1].Value + (change * offset);
                    }
                }
                if (offsetMul > largest) {
                    largest = offsetMul;
                }
            }

            // Parenting with worldPositionStays false keeps the prefab's local layout, so the
            // localPosition set below is in Nodes' space.
            GameObject newNode = Instantiate(MapItemPrefab);
            newNode.GetComponent<Image>().sprite = sprite;
            newNode.transform.SetParent(Nodes.transform, false);
            // Horizontal comes from lng and vertical from lat, scaled by 1 - indexPercentage. With
            // 0.246, a scaled lat of 120.7 is placed at about 91.0.
            newNode.GetComponent<RectTransform>().localPosition = new Vector2(moved_y, moved_x * (1-indexPercentage));

            // Size overrides match by substring, so every subtype containing cave, including
            // cave_spider_boss, gets 38 by 26. The checks run in order, so a subtype matching
            // several would keep the last size. Subtypes matching none keep the prefab size.
            if (node.subtype.Contains("shrine")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 32);
            }

            if (node.subtype.Contains("cave")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(38, 26);
            }
            if (node.subtype.Contains("teacher")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(34, 27);
            }

            if (node.subtype.Contains("npc_village")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(27, 25);
            }

            if (node.subtype.Contains("npc_camp")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(29, 25);
            }

            if (node.subtype.Contains("obelisk")) {
                newNode.GetComponent<RectTransform>().sizeDelta = new Vector2(29, 63);
            }

            // Added before the switch, so icons whose subtype has no list are still rescaled by
            // adjustToScale.
            allItems.Add(newNode);

        // Matches on the exact subtype. Any subtype not listed is logged, and no Switch method can
        // hide its icons.
        switch (node.subtype) {
            case "iron":
                ironItems.Add(newNode);
                break;
            case "coal":
                coalitems.Add(newNode);
                break;
            case "crystal":
                crystalItems.Add(newNode);
                break;
            case "brimstone":
                brimstoneitems.Add(newNode);
                break;
            case "ice":
                iceitems.Add(newNode);
                break;
            case "star_metal":
                starMetalitems.Add(newNode);
                break;
            case "black_ice":
                blackiceitems.Add(newNode);
                break;
            case "obsidian":
                obsidianitems.Add(newNode);
                break;
            case "dragon":
                dragons.Add(newNode);
                break;
            case "spider":
                spiders.Add(newNode);
                break;
            case "rocknose":
                rocknose.Add(newNode);
                break;
            case "rhino":
                rhinos.Add(newNode);
                break;
            case "elephant":
                elephants.Add(newNode);
                break;
            case "locust":
                locust.Add(newNode);
                break;
            case "scorpion":
                scorpion.Add(newNode);
                break;
            case "skeleton":
                skeleton.Add(newNode);
                break;
            case "frost_giant":
                frostGiant.Add(newNode);
                break;
            case "cave_spider":
                cavesSpider.Add(newNode);
                break;
            case "cave_spider_boss":
                cavesSpiderBoss.Add(newNode);
                break;
            case "cave_crocodile":
                cavesCroc.Add(newNode);
                break;
            case "cave_exile":
                cavesExile.Add(newNode);
                break;
            case "cave_undead":
                cavesUndead.Add(newNode);
                break;
            case "cave_undead_kappa":
                cavesUndeadKappa.Add(newNode);
                break;
            case "cave_imp":
                cavesImp.Add(newNode);
                break;
            case "cave_dregs_dungeon":
                cavesDreg.Add(newNode);
                break;
            case "shrine_mitra":
                shrineMitra.Add(newNode);
                break;
            case "shrine_set":
                shrineSet.Add(newNode);
                break;
            case "shrine_yog":
                shrineYog.Add(newNode);
                break;
            case "teacher_mitra":
                teachMitra.Add(newNode);
                break;
            case "teacher_ymir":
                teachYmir.Add(newNode);
                break;
            case "teacher_set":
                teachSet.Add(newNode);
                break;
            case "teacher_yog":
                teachYog.Add(newNode);
                break;
            case "teacher_derketo":
                teachDerketo.Add(newNode);
                break;
            case "npc_camp":
                barbCamps.Add(newNode);
                break;
            case "npc_village":
                barbVillages.Add(newNode);
                break;
            case "obelisk":
                obelisks.Add(newNode);
                break;
            case "thrall_archer":
                tArcher.Add(newNode);
                break;
            case "thrall_armorer":
                tArmorer.Add(newNode);
                break;
            case "thrall_blacksmith":
                tBlacksmith.Add(newNode);
                break;
            case "thrall_carpenter":
                tCarpenter.Add(newNode);
                break;
            case "thrall_cook":
                tCook.Add(newNode);
                break;
            case "thrall_entertainer":
                tEntertainer.Add(newNode);
                break;
            case "thrall_priest":
                tPriest.Add(newNode);
                break;
            case "thrall_sherpa":
                tSherpa.Add(newNode);
                break;
            case "thrall_smelter":
                tSmelter.Add(newNode);
                break;
            case "thrall_tanner":
                tTanner.Add(newNode);
                break;
            case "thrall_taskmaster":
                tTaskmaster.Add(newNode);
                break;
            case "thrall_warrior":
                tWarrior.Add(newNode);
                break;
            default:
                print("No List: " + node.subtype);
                break;
            }

        }
    }

    /// <summary>
    /// Each Switch method forwards its bool to FilterItems for one category list, so true shows and
    /// false hides those icons. Visibility is independent of adjustToScale, which only changes
    /// scale.
    /// </summary>
    public void DragonSwitch(bool show) {
        FilterItems(show, dragons);
    }

    public void SpiderSwitch(bool show) {
        FilterItems(show, spiders);
    }

    public void RocknoseSwitch(bool show) {
        FilterItems(show, rocknose);
    }

    public void RhinoSwitch(bool show) {
        FilterItems(show, rhinos);
    }


    public void ElephantSwitch(bool show) {
        FilterItems(show, elephants);
    }

    public void LocustSwitch(bool show) {
        FilterItems(show, locust);
    }


    public void ScorpionSwitch(bool show) {
        FilterItems(show, scorpion);
    }


    public void SkeletonSwitch(bool show) {
        FilterItems(show, skeleton);
    }

    public void FrostGiantSwitch(bool show) {
        FilterItems(show, frostGiant);
    }

    public void CaveSpiderSwitch(bool show) {
        FilterItems(show, cavesSpider);
    }

    public void CaveSpiderBossSwitch(bool show) {
        FilterItems(show, cavesSpiderBoss);
    }

    public void CaveCrocSwitch(bool show) {
        FilterItems(show, cavesCroc);
    }

    public void CaveExileSwitch(bool show) {
        FilterItems(show, cavesExile);
    }

    public void CaveUndeadSwitch(bool show) {
        FilterItems(show, cavesUndead);
    }

    public void CaveUndeadKappaSwitch(bool show) {
        FilterItems(show, cavesUndeadKappa);
    }

    public void CaveImpSwitch(bool show) {
        FilterItems(show, cavesImp);
    }

    public void CaveDregSwitch(bool show) {
        FilterItems(show, cavesDreg);
    }

    public void ShrineMitraSwitch(bool show) {
        FilterItems(show, shrineMitra);
    }

    public void ShrineSetSwitch(bool show) {
        FilterItems(show, shrineSet);
    }

    public void ShrineYogSwitch(bool show) {
        FilterItems(show, shrineYog);
    }

    public void TeachMitraSwitch(bool show) {
        FilterItems(show, teachMitra);
    }

    public void TeachSetSwitch(bool show) {
        FilterItems(show, teachSet);
    }

    public void TeachYogSwitch(bool show) {
        FilterItems(show, teachYog);
    }

    public void TeachYmirSwitch(bool show) {
        FilterItems(show, teachYmir);
    }

    public void TeachDerketoSwitch(bool show) {
        FilterItems(show, teachDerketo);
    }

    public void CampSwitch(bool show) {
        FilterItems(show, barbCamps);
    }

    public void VillageSwitch(bool show) {
        FilterItems(show, barbVillages);
    }

    public void IronSwitch(bool show) {
        FilterItems(show, ironItems);
    }

    public void CoalSwitch(bool show) {
        FilterItems(show, coalitems);
    }

    public void CrystalSwitch(bool show) {
        FilterItems(show, crystalItems);
    }

    public void BrimstoneSwitch(bool show) {
        FilterItems(show, brimstoneitems);
    }

    public void IcelSwitch(bool show) {
        FilterItems(show, iceitems);
    }

    public void StarmetalSwitch(bool show) {
        FilterItems(show, starMetalitems);
    }

    public void BlackIceSwitch(bool show) {
        FilterItems(show, blackiceitems);
    }

    public void ObsidianSwitch(bool show) {
        FilterItems(show, obsidianitems);
    }

    public void ObeliskSwitch(bool show) {
        FilterItems(show, obelisks);
    }

    public void ThrallArcherSwitch(bool show) {
        FilterItems(show, tArcher);
    }

    public void ThrallArmorerSwitch(bool show) {
        FilterItems(show, tArmorer);
    }

    public void ThrallBlacksmithSwitch(bool show) {
        FilterItems(show, tBlacksmith);
    }

    public void ThrallCarpenterSwitch(bool show) {
        FilterItems(show, tCarpenter);
    }

    public void ThrallCookSwitch(bool show) {
        FilterItems(show, tCook);
    }

    public void ThrallEnterntainerSwitch(bool show) {
        FilterItems(show, tEntertainer);
    }

    public void ThrallPriestSwitch(bool show) {
        FilterItems(show, tPriest);
    }

    public void ThrallSherpaSwitch(bool show) {
        FilterItems(show, tSherpa);
    }

    public void ThrallSmelterSwitch(bool show) {
        FilterItems(show, tSmelter);
    }

    public void ThrallTannerSwitch(bool show) {
        FilterItems(show, tTanner);
    }

    public void ThrallTaskmasterSwitch(bool show) {
        FilterItems(show, tTaskmaster);
    }

    public void ThrallWarriorSwitch(bool show) {
        FilterItems(show, tWarrior);
    }

    /// <summary>
    /// Activates or deactivates each icon's whole GameObject, and an empty list does nothing.
    /// allItems is not touched here, so a later adjustToScale still rescales hidden icons.
    /// </summary>
    public void FilterItems(bool show, List<GameObject> listToAlter) {
        foreach (GameObject item in listToAlter) {
            item.SetActive(show);
        }
    }
}
