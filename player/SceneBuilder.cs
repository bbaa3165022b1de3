/*
 * Rebuilds the whole scene in code. It resets the host and optionally redirects Resources. It
 * creates Main with the lookup controller and panel stack, row and bench templates under an
 * inactive holder, and each panel as a root object whose child widgets are wired into the script's
 * fields. It then adds one map filter toggle per switch method, plus an All toggle, and runs one
 * frame so every active script gets Start. Child names become the paths that Commands.Find and
 * Show use, e.g. "ResourceInfo/Layout/Title".
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using WhiteCat.Tween;

/// <summary>
/// Lays the app's scene out in code, as the engine's scene file would, and runs its first frame.
/// </summary>
public static class SceneBuilder {
    public static void Build(string resourcesFolder = null) {
        // Reset must come first: every new GameObject joins the host's roots, so a second Build
        // would otherwise keep the old scene. Reset also restores the shipped folder, so the
        // override has to follow it.
        Host.Reset();
        if (resourcesFolder != null)
            Host.SetResourcesFolder(resourcesFolder);

        // The controller's references are set further down, and they must be in place before the
        // closing frame runs its Start.
        GameObject main = new GameObject("Main");
        MainController mainController = main.AddComponent<MainController>();
        PanelStackHandler stack = main.AddComponent<PanelStackHandler>();

        // Prefabs stay out of the running scene under an inactive holder.
        Transform prefabs = new GameObject("Prefabs").transform;
        // Frame skips objects that are not active in the hierarchy, so template scripts never
        // start. The templates themselves stay active, so copies placed under an active parent do
        // run.
        prefabs.gameObject.SetActive(false);

        // Each template's fields point at its own children, and Instantiate relinks them into the
        // copy.
        RecipeItemScript recipeRow = Add<RecipeItemScript>("RecipeRow", prefabs);
        recipeRow.image = Add<Image>("Image", recipeRow.transform);
        recipeRow.title = Add<TextMeshProUGUI>("Title", recipeRow.transform);
        recipeRow.cost = Add<TextMeshProUGUI>("Cost", recipeRow.transform);
        recipeRow.level = Add<TextMeshProUGUI>("Level", recipeRow.transform);

        TeachItemScript teachRow = Add<TeachItemScript>("TeachRow", prefabs);
        teachRow.image = Add<Image>("Image", teachRow.transform);
        teachRow.title = Add<TextMeshProUGUI>("Title", teachRow.transform);
        teachRow.linkOKText = Add<TextMeshProUGUI>("LinkOK", teachRow.transform);
        teachRow.linkFAILText = Add<TextMeshProUGUI>("LinkFail", teachRow.transform);

        ResourceItemScript resourceRow = Add<ResourceItemScript>("ResourceRow", prefabs);
        resourceRow.image = Add<Image>("Image", resourceRow.transform);
        resourceRow.title = Add<TextMeshProUGUI>("Title", resourceRow.transform);

        RecipeEntryPrefabScript benchRecipe = Add<RecipeEntryPrefabScript>("BenchRecipe", prefabs);
        benchRecipe.xpCraft = Add<TextMeshProUGUI>("Xp", benchRecipe.transform);
        benchRecipe.ingredients = Add<TextMeshProUGUI>("Ingredients", benchRecipe.transform);

        CraftingBenchPrefabScript bench = Add<CraftingBenchPrefabScript>("Bench", prefabs);
        bench.benchTitle = Add<TextMeshProUGUI>("Title", bench.transform);
        bench.recipeContent = Add("Recipes", bench.transform);
        // The bench copies its recipe entries from this second template under the same holder.
        bench.recipePrefab = benchRecipe.gameObject;

        GameObject mapIcon = Add<Image>("MapIcon", prefabs).gameObject;
        GameObject divider = Add("Divider", prefabs);
        GameObject coordLabel = Add("CoordLabel", prefabs);
        Add<TextMeshProUGUI>("Text", coordLabel.transform);

        // Panel creates a root object, so a panel's name is the first segment of its paths, e.g.
        // "Recipes/Grid".
        RecipesController recipes = Panel<RecipesController>("Recipes", stack);
        recipes.RecipeItemPrefab = recipeRow.gameObject;
        recipes.RecipeGridLayout = Add("Grid", recipes.transform);

        RecipesInfoScript recipeInfo = Panel<RecipesInfoScript>("RecipeInfo", stack);
        // This is the Tweener that Panel wired to the stack.
        recipeInfo.ItemInfoPanelTween = recipeInfo.GetComponent<Tweener>();
        recipeInfo.infoImage = Add<Image>("Image", recipeInfo.transform);
        recipeInfo.infoTitle = Add<TextMeshProUGUI>("Title", recipeInfo.transform);
        recipeInfo.levelText = Add<TextMeshProUGUI>("Level", recipeInfo.transform);
        recipeInfo.costText = Add<TextMeshProUGUI>("Cost", recipeInfo.transform);
        recipeInfo.noReqText = Add<TextMeshProUGUI>("NoReq", recipeInfo.transform);
        // Nothing else in the builder writes this text.
        recipeInfo.noReqText.SetText("No requirements");
        recipeInfo.TeachItemPrefab = teachRow.gameObject;
        recipeInfo.TeachGridLayout = Add("Teach", recipeInfo.transform);
        recipeInfo.mainController = mainController;
        // There are exactly three requirement slots, each an image named Icon under Req0 to Req2.
        recipeInfo.reqArray = new Image[3];
        for (int i = 0; i < 3; i++) {
            recipeInfo.reqArray[i] = Add<Image>("Icon", Add("Req" + i, recipeInfo.transform).transform);
        }

        ItemsInfoScript itemInfo = Panel<ItemsInfoScript>("ItemInfo", stack);
        itemInfo.ItemInfoPanelTween = itemInfo.GetComponent<Tweener>();
        itemInfo.infoImage = Add<Image>("Image", itemInfo.transform);
        itemInfo.infoTitle = Add<TextMeshProUGUI>("Title", itemInfo.transform);

        ResourceController resources = Panel<ResourceController>("Resources", stack);
        resources.ResourceItemPrefab = resourceRow.gameObject;
        resources.ResourceGridLayout = Add("Grid", resources.transform);

        ResourceInfoScript resourceInfo = Panel<ResourceInfoScript>("ResourceInfo", stack);
        resourceInfo.ItemInfoPanelTween = resourceInfo.GetComponent<Tweener>();
        // The resource details sit under Layout, so their paths read ResourceInfo/Layout/...
        Transform layout = Add("Layout", resourceInfo.transform).transform;
        resourceInfo.mainLayout = layout.gameObject;
        resourceInfo.infoImage = Add<Image>("Image", layout);
        resourceInfo.infoTitle = Add<TextMeshProUGUI>("Title", layout);
        resourceInfo.idText = Add<TextMeshProUGUI>("Id", layout);
        resourceInfo.stackText = Add<TextMeshProUGUI>("Stack", layout);
        resourceInfo.weightText = Add<TextMeshProUGUI>("Weight", layout);
        resourceInfo.descText = Add<TextMeshProUGUI>("Description", layout);
        resourceInfo.headerSource = Add("SourceHeader", layout);
        resourceInfo.sourceText = Add<TextMeshProUGUI>("Source", layout);
        resourceInfo.headerCraftingSource = Add("CraftingHeader", layout);
        resourceInfo.craftingContainer = Add("Crafting", layout);
        resourceInfo.craftingBenchPrefab = bench.gameObject;

        // Both controllers exist by now, and the final Host.Frame runs MainController.Start, which
        // reaches recipesController.
        mainController.recipesController = recipes;
        mainController.resourceController = resources;

        TipsController tips = Panel<TipsController>("Tips", stack);
        tips.dropDown = Add<Dropdown>("Dropdown", tips.transform);
        // The cast holds because every object here gets a RectTransform.
        tips.wrapper = (RectTransform)Add("Wrapper", tips.transform).transform;
        tips.tipsText = Add<TextMeshProUGUI>("Text", tips.wrapper);

        MapControllerScript map = Panel<MapControllerScript>("Map", stack);
        Image mapImage = Add<Image>("Image", map.transform);
        mapImage.sprite = Resources.Load<Sprite>("Images/map1");
        map.Map = mapImage.gameObject;
        // Nodes and Grid hang under the map image, which zoom and pan move, and not under the Map
        // panel itself.
        map.Nodes = Add("Nodes", mapImage.transform);
        map.MapItemPrefab = mapIcon;

        MapGridScript grid = Add<MapGridScript>("Grid", mapImage.transform);
        grid.mapDividerPrefab = divider;
        grid.mapCoordLabel = coordLabel;
        grid.Dividers = Add("Dividers", grid.transform);
        grid.CoordsTop = Add("Top", grid.transform);
        grid.CoordsSide = Add("Side", grid.transform);

        MapSwapScript swap = Add<MapSwapScript>("Swap", map.transform);
        swap.image = mapImage;
        // The sprite already loaded for the image becomes the first map of the swap.
        swap.map1 = mapImage.sprite;
        swap.map2 = Resources.Load<Sprite>("Images/map2");

        // One toggle per filter switch of the map, and one that switches them all.
        Transform filters = Add("Filters", map.transform).transform;
        List<Toggle> switches = new List<Toggle>();
        // Every public method whose name ends in "Switch" gets a toggle named by the rest of the
        // name, e.g. resourceSwitch gives "resource". GetMethods returns no guaranteed order, so
        // the toggle order follows whatever it returns.
        foreach (MethodInfo method in typeof(MapControllerScript).GetMethods()) {
            if (method.Name.EndsWith("Switch")) {
                Toggle toggle = Add<Toggle>(method.Name.Substring(0, method.Name.Length - "Switch".Length), filters);
                // CreateDelegate throws unless each such method takes one bool and returns void,
                // and it binds the method to this map instance.
                toggle.onValueChanged.AddListener((UnityAction<bool>)method.CreateDelegate(typeof(UnityAction<bool>), map));
                switches.Add(toggle);
            }
        }
        // All is added after the loop, so it is not one of the switches it drives.
        MultiTogglerScript all = Add<MultiTogglerScript>("All", filters);
        all.Switches = switches.ToArray();
        all.gameObject.AddComponent<Toggle>().onValueChanged.AddListener(all.ToggleChanged);

        // This frame runs Start on every active script before the first command is read.
        Host.Frame();
    }

    /// <summary>
    /// A sliding panel: its Tweener reports each arrival to the panel stack.
    /// </summary>
    static T Panel<T>(string name, PanelStackHandler stack) where T : Component, new() {
        // A new object starts at the scene root, so each panel is a top-level object.
        GameObject panel = new GameObject(name);
        panel.AddComponent<CanvasGroup>();
        Tweener tween = panel.AddComponent<Tweener>();
        // The lambdas capture panel, so the stack is told which panel finished its forward or
        // backward slide.
        tween.onForwardToEnding.AddListener(() => stack.onForward(panel));
        tween.onBackToBeginning.AddListener(() => stack.onBackward(panel));
        // The CanvasGroup and Tweener come before T, so the Tweener lookups after this call find
        // the one wired above.
        return panel.AddComponent<T>();
    }

    static GameObject Add(string name, Transform parent) {
        GameObject child = new GameObject(name);
        // Passing false keeps the child's local values, so it starts at its parent's origin.
        child.transform.SetParent(parent, false);
        return child;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new() {
        return Add(name, parent).AddComponent<T>();
    }
}
