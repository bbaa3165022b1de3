/*
 * Drives the scene built on the shipped data through Screen's commands (send to a component's
 * method or property, key, zoom, pan) and compares what show prints for each object. xUnit makes a
 * new JobTests for each test, so the constructor gives every test a fresh scene and no test sees
 * another's clicks. Grid rows are addressed by their index in the current order, so a path such as
 * Recipes/Grid/1 names whatever row the category and the sort put second.
 */
using System.Linq;
using Xunit;
using static Screen;

/// <summary>
/// One test a job, through the scene the player builds on the shipped data.
/// </summary>
public class JobTests {
    public JobTests() {
        SceneBuilder.Build();
    }

    [Fact]
    public void RecipesByCategory() {
        // The opening order of category 0, before any sort click; Rows reads the Title child of
        // each grid row in turn.
        Assert.Equal("text=\"Stone Foundation\";text=\"Campfire\";text=\"Stone Wall\"", Rows("Recipes/Grid", "Title"));
        Assert.Equal("text=\"Found in World\"", Line("Recipes/Grid/1/Cost"));
        // The expected y of -391 is minus half the 783 height, as -261 is for the 522 of the
        // resource grid.
        Assert.Equal("pos=0,-391 size=0,783", Line("Recipes/Grid"));
        // Campfire is expected under both category 0 and category 2, so one recipe can appear in
        // several categories.
        Run("send Recipes RecipesController.CategorySelected 2");
        Assert.Equal("text=\"Campfire\";text=\"Bedroll\"", Rows("Recipes/Grid", "Title"));
        // Each of these categories expects exactly one row, checked through the whole joined
        // string rather than a count.
        foreach (var (index, title) in new[] { (1, "Banner"), (3, "Iron Sword"), (4, "Iron Helmet"), (5, "Small Altar") }) {
            Run("send Recipes RecipesController.CategorySelected " + index);
            Assert.Equal("text=\"" + title + "\"", Rows("Recipes/Grid", "Title"));
        }
        // An index past those tried expects three rows, the size of the opening list, not an empty
        // grid.
        Run("send Recipes RecipesController.CategorySelected 9");
        Assert.Equal(3, Commands.Find("Recipes/Grid").transform.childCount);
    }

    [Fact]
    public void SortingCyclesLevelNameCost() {
        // One click gives name order, Bedroll before Campfire, the second of the level, name and
        // cost orders in the test's name.
        Run("send Recipes RecipesController.CategorySelected 2", "send Recipes RecipesController.SortingClicked");
        Assert.Equal("text=\"Bedroll\";text=\"Campfire\"", Rows("Recipes/Grid", "Title"));
        // Changing category keeps the chosen sort, so category 0 now lists its three recipes by
        // name.
        Run("send Recipes RecipesController.CategorySelected 0");
        Assert.Equal("text=\"Campfire\";text=\"Stone Foundation\";text=\"Stone Wall\"", Rows("Recipes/Grid", "Title"));
        // A second click gives the cost order, which puts Stone Foundation last.
        Run("send Recipes RecipesController.SortingClicked");
        Assert.Equal("text=\"Campfire\";text=\"Stone Wall\";text=\"Stone Foundation\"", Rows("Recipes/Grid", "Title"));
        // A third click brings back the opening order, so the sort cycles every three clicks.
        Run("send Recipes RecipesController.SortingClicked");
        Assert.Equal("text=\"Stone Foundation\";text=\"Campfire\";text=\"Stone Wall\"", Rows("Recipes/Grid", "Title"));
    }

    [Fact]
    public void RecipeDetail() {
        // Row 1 is the second title of the opening order; clicking it opens RecipeInfo.
        Run("send Recipes/Grid/1 RecipeItemScript.Clicked");
        Assert.Equal("tween=open", Line("RecipeInfo"));
        Assert.Equal("sprite=ic_menu_help", Line("RecipeInfo/Image"));
        Assert.Equal("text=\"Found in World\"", Line("RecipeInfo/Cost"));
        Assert.Equal("text=\"Level: 10\"", Line("RecipeInfo/Level"));
        // With no requirements the NoReq text shows and the first requirement slot is hidden.
        Assert.Equal("text=\"No requirements\"", Line("RecipeInfo/NoReq"));
        Assert.Equal("active=false", Line("RecipeInfo/Req0"));

        // Escape closes RecipeInfo, the top of the panel stack as in PanelStack, before row 2,
        // Stone Wall, is opened.
        Run("key Escape", "send Recipes/Grid/2 RecipeItemScript.Clicked");
        Assert.Equal("text=\"Stone Wall\"", Line("RecipeInfo/Title"));
        Assert.Equal("text=\"Cost: 1\"", Line("RecipeInfo/Cost"));
        Assert.Equal("text=\"No requirements\" active=false", Line("RecipeInfo/NoReq"));
        // An empty line means show prints nothing after the path, here for an active slot; its
        // icon sprite carries the required recipe's name.
        Assert.Equal("", Line("RecipeInfo/Req0"));
        Assert.Equal("sprite=Stone Foundation", Line("RecipeInfo/Req0/Icon"));
        // Only one requirement slot is filled, and the later ones stay hidden.
        Assert.Equal("active=false", Line("RecipeInfo/Req1"));
        Assert.Equal("active=false", Line("RecipeInfo/Req2"));
        Assert.Equal("text=\"Stone Block\";text=\"Brick\";text=\"Mortar\"", Rows("RecipeInfo/Teach", "Title"));
        // Each taught row shows exactly one of LinkOK and LinkFail: the first two rows link and
        // the third, Mortar, does not.
        Assert.Equal(";;active=false", Rows("RecipeInfo/Teach", "LinkOK"));
        Assert.Equal("active=false;active=false;", Rows("RecipeInfo/Teach", "LinkFail"));
    }

    [Fact]
    public void FollowingARequirementKeepsThePanelOpen() {
        // Following requirement 0 of Stone Wall loads Stone Foundation into the same panel rather
        // than closing it.
        Run("send Recipes/Grid/2 RecipeItemScript.Clicked", "send RecipeInfo RecipesInfoScript.RequirementClicked 0");
        Assert.Equal("text=\"Stone Foundation\"", Line("RecipeInfo/Title"));
        Assert.Equal("tween=open", Line("RecipeInfo"));
        Assert.Equal("text=\"Stone Block\"", Rows("RecipeInfo/Teach", "Title"));
        // Stone Foundation itself expects no requirement rows and teaches only Stone Block.
        Assert.Equal("active=false", Line("RecipeInfo/Req0"));
    }

    [Fact]
    public void FollowingTaughtItemsAndMaterials() {
        // Row 1 of category 2 is Bedroll, and its first taught entry opens ItemInfo on Bedroll.
        Run("send Recipes RecipesController.CategorySelected 2", "send Recipes/Grid/1 RecipeItemScript.Clicked",
            "send RecipeInfo/Teach/0 TeachItemScript.Clicked");
        Assert.Equal("tween=open", Line("ItemInfo"));
        Assert.Equal("text=\"Bedroll\"", Line("ItemInfo/Title"));
        Assert.Equal("sprite=ic_menu_help", Line("ItemInfo/Image"));

        // Two Escapes close ItemInfo and then RecipeInfo before Stone Wall is opened again from
        // category 0.
        Run("key Escape", "key Escape", "send Recipes RecipesController.CategorySelected 0",
            "send Recipes/Grid/2 RecipeItemScript.Clicked", "send RecipeInfo/Teach/0 TeachItemScript.Clicked");
        Assert.Equal("sprite=stone_block", Line("ItemInfo/Image"));
        // Brick, the second taught row, opens ResourceInfo instead of ItemInfo.
        Run("send RecipeInfo/Teach/1 TeachItemScript.Clicked");
        Assert.Equal("tween=open", Line("ResourceInfo"));
        Assert.Equal("text=\"Brick\"", Line("ResourceInfo/Layout/Title"));
        // Mortar, the row whose LinkFail shows in RecipeDetail, leaves ResourceInfo open with
        // Brick still in it.
        Run("send RecipeInfo/Teach/2 TeachItemScript.Clicked");
        Assert.Equal("text=\"Brick\"", Line("ResourceInfo/Layout/Title"));
        Assert.Equal("tween=open", Line("ResourceInfo"));
    }

    [Fact]
    public void ResourcesAndMaterials() {
        // The default resource category; only the first row expects a sprite, and the second row's
        // Image prints nothing.
        Assert.Equal("text=\"Iron Ore\";text=\"Stone\"", Rows("Resources/Grid", "Title"));
        Assert.Equal("sprite=iron_ore;", Rows("Resources/Grid", "Image"));
        Run("send Resources ResourceController.CategorySelected 1");
        // Stone is expected in both category 0 and category 1.
        Assert.Equal("text=\"Brick\";text=\"Stone\"", Rows("Resources/Grid", "Title"));
        Assert.Equal("pos=0,-261 size=0,522", Line("Resources/Grid"));
    }

    [Fact]
    public void ResourceDetailWithBenches() {
        Run("send Resources/Grid/0 ResourceItemScript.Clicked");
        Assert.Equal("tween=open", Line("ResourceInfo"));
        Assert.Equal("text=\"101\"", Line("ResourceInfo/Layout/Id"));
        Assert.Equal("text=\"0.5\"", Line("ResourceInfo/Layout/Weight"));
        // The note follows the description after a blank line.
        Assert.Equal("text=\"A lump of ore that can be smelted into bars.\\n\\nNotes: Heavy to carry.\" size=1070,150", Line("ResourceInfo/Layout/Description"));
        Assert.Equal("text=\"Mined from iron nodes in the hills.\" size=1070,100", Line("ResourceInfo/Layout/Source"));
        Assert.Equal("", Line("ResourceInfo/Layout/SourceHeader"));
        // Crafting's 835 is the sum of its two benches, 315 + 520; the second bench holds two
        // recipe rows, per the Rows check below.
        Assert.Equal("size=1070,835", Line("ResourceInfo/Layout/Crafting"));
        Assert.Equal("size=1060,315", Line("ResourceInfo/Layout/Crafting/0"));
        Assert.Equal("text=\"Furnace\"", Line("ResourceInfo/Layout/Crafting/0/Title"));
        Assert.Equal("size=1060,205", Line("ResourceInfo/Layout/Crafting/0/Recipes"));
        Assert.Equal("text=\"Iron Ore, Fuel\"", Line("ResourceInfo/Layout/Crafting/0/Recipes/0/Ingredients"));
        Assert.Equal("size=1060,520", Line("ResourceInfo/Layout/Crafting/1"));
        Assert.Equal("text=\"Crafting in 20s granting 8 xp.\"", Line("ResourceInfo/Layout/Crafting/1/Recipes/0/Xp"));
        // The second recipe row of that bench prints an empty Ingredients line.
        Assert.Equal("text=\"Iron Ore\";", Rows("ResourceInfo/Layout/Crafting/1/Recipes", "Ingredients"));
        // 1665 = 380 + 150 + 100 + 835 + 200: the description, source and crafting heights placed
        // between the 380 and 200 that RuleTests adds around a description.
        Assert.Equal("size=1080,1665", Line("ResourceInfo/Layout"));

        // Row 1 has no id, stack, weight, source or benches, so n/a fills the fields and those
        // headers hide.
        Run("key Escape", "send Resources/Grid/1 ResourceItemScript.Clicked");
        Assert.Equal("sprite=ic_menu_help", Line("ResourceInfo/Layout/Image"));
        Assert.Equal("text=\"n/a\"", Line("ResourceInfo/Layout/Id"));
        Assert.Equal("text=\"n/a\"", Line("ResourceInfo/Layout/Stack"));
        Assert.Equal("text=\"n/a\"", Line("ResourceInfo/Layout/Weight"));
        Assert.Equal("active=false", Line("ResourceInfo/Layout/SourceHeader"));
        Assert.Contains("active=false", Line("ResourceInfo/Layout/Source"));
        Assert.Equal("active=false", Line("ResourceInfo/Layout/CraftingHeader"));
        Assert.Equal(0, Commands.Find("ResourceInfo/Layout/Crafting").transform.childCount);
        // 680 = 380 + 100 + 200, the RuleTests sum for a description under 100 characters with no
        // source or benches.
        Assert.Equal("size=1080,680", Line("ResourceInfo/Layout"));
    }

    [Fact]
    public void Tips() {
        // The dropdown lists the three tip pages joined with |, and page 0 is loaded at start.
        Assert.Equal("options=Getting Started|Shelter|Travel", Line("Tips/Dropdown"));
        Assert.Equal("text=\"Gather wood and stone first.\"", Line("Tips/Wrapper/Text"));
        // Loading page 2 replaces the text and moves the wrapper to y -2000.
        Run("send Tips TipsController.LoadTips 2");
        Assert.Equal("text=\"Carry water in the desert.\"", Line("Tips/Wrapper/Text"));
        Assert.Equal("pos=0,-2000", Line("Tips/Wrapper"));
    }

    [Fact]
    public void MapIcons() {
        // Eight icons; node 4 is checked only through the filters below, and node 5 prints no
        // sprite or size.
        Assert.Equal(8, Commands.Find("Map/Image/Nodes").transform.childCount);
        Assert.Equal("sprite=iron pos=113.5328,59.204624", Line("Map/Image/Nodes/0"));
        Assert.Equal("sprite=cave_spider pos=227.0656,-185.18709 size=38,26", Line("Map/Image/Nodes/1"));
        Assert.Equal("sprite=shrine_set pos=-56.7664,336.11203 size=20,32", Line("Map/Image/Nodes/2"));
        Assert.Equal("sprite=npc_camp pos=28.3832,29.022808 size=29,25", Line("Map/Image/Nodes/3"));
        Assert.Equal("pos=5.67664,5.6013384", Line("Map/Image/Nodes/5"));
        Assert.Equal("sprite=obelisk pos=56.7664,-804.9542 size=29,63", Line("Map/Image/Nodes/6"));
        Assert.Equal("sprite=thrall_cook pos=-113.5328,714.4564", Line("Map/Image/Nodes/7"));
    }

    /// <summary>
    /// Concatenates the indices of hidden icons among nodes 0 to 7, so "4" means only node 4 is
    /// hidden and an empty string that none are.
    /// </summary>
    static string HiddenIcons() {
        return string.Concat(Enumerable.Range(0, 8).Where(i => Line("Map/Image/Nodes/" + i).Contains("active=false")));
    }

    [Fact]
    public void MapFilters() {
        // The Dragon filter hides only node 4.
        Run("send Map/Filters/Dragon Toggle.isOn false");
        Assert.Equal("4", HiddenIcons());
        // All off hides every icon but node 5 and turns the Iron toggle off as well.
        Run("send Map/Filters/All Toggle.isOn false");
        Assert.Equal("0123467", HiddenIcons());
        Assert.Equal("isOn=false", Line("Map/Filters/Iron"));
        // All on shows node 4 again too, though its own Dragon toggle had been turned off first.
        Run("send Map/Filters/All Toggle.isOn true");
        Assert.Equal("", HiddenIcons());
    }

    [Fact]
    public void ZoomScalesIcons() {
        // Node 4 is hidden here and still gets the 0.5 scale, so zoom scales hidden icons too.
        Run("send Map/Filters/Dragon Toggle.isOn false", "zoom 3.5");
        Assert.Contains("scale=0.5", Line("Map/Image/Nodes/0"));
        Assert.Contains("scale=0.5", Line("Map/Image/Nodes/4"));
        // The scale at 2.8 depends on the path: kept when coming down from 3.5, absent when going
        // up from 2.4, so the switch has separate on and off points.
        Run("zoom 2.8");
        Assert.Contains("scale=0.5", Line("Map/Image/Nodes/0"));
        Run("zoom 2.4");
        Assert.DoesNotContain("scale", Line("Map/Image/Nodes/0"));
        Run("zoom 2.8");
        Assert.DoesNotContain("scale", Line("Map/Image/Nodes/0"));
    }

    [Fact]
    public void GridLabelsFollowPanAndZoom() {
        // 52 dividers, and 26 labels on each of Top and Side, letters across and numbers down.
        Assert.Equal(52, Commands.Find("Map/Image/Grid/Dividers").transform.childCount);
        Assert.Equal("pos=-947", Line("Map/Image/Grid/Dividers/0").Split(',')[0]);
        Assert.Equal(string.Join(";", "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select(c => "text=\"" + c + "\"")), Rows("Map/Image/Grid/Top", "Text"));
        Assert.Equal(string.Join(";", Enumerable.Range(1, 26).Select(n => "text=\"" + n + "\"")), Rows("Map/Image/Grid/Side", "Text"));
        Assert.Equal("pos=-970,0", Line("Map/Image/Grid/Top/0"));
        Assert.Equal("pos=0,-20", Line("Map/Image/Grid/Top"));
        // At zoom 1, Side's x of 420 is the 400 pan plus 20, the same 20 that Top sits below its
        // edge.
        Run("pan -400 0");
        Assert.Equal("pos=420,0", Line("Map/Image/Grid/Side"));
        // At zoom 2, Side's 214 is 400 / 2 + 14, with 14 as Top's new offset.
        Run("zoom 2");
        Assert.Equal("pos=214,0", Line("Map/Image/Grid/Side"));
        Assert.Equal("pos=0,-14", Line("Map/Image/Grid/Top"));
        // Zoom 3.5 scales the labels to 0.5 without moving Top/0, and zoom 2 keeps that scale, the
        // same path dependence as the icons.
        Run("zoom 3.5");
        Assert.Equal("pos=-970,0 scale=0.5", Line("Map/Image/Grid/Top/0"));
        Assert.Equal("pos=0,-955 scale=0.5", Line("Map/Image/Grid/Side/25"));
        Run("zoom 2");
        Assert.Equal("pos=-970,0 scale=0.5", Line("Map/Image/Grid/Top/0"));
        // At zoom 1.5 the scale is gone, and Side stops at 1003 although 3000 was panned, so the
        // pan is held at an edge.
        Run("zoom 1.5", "pan -3000 0");
        Assert.Equal("pos=-970,0", Line("Map/Image/Grid/Top/0"));
        Assert.Equal("pos=1003,0", Line("Map/Image/Grid/Side"));
    }

    [Fact]
    public void MapSwap() {
        Assert.Equal("sprite=map1", Line("Map/Image"));
        // Each click swaps between the two map sprites.
        Run("send Map/Swap MapSwapScript.Clicked");
        Assert.Equal("sprite=map2", Line("Map/Image"));
        Run("send Map/Swap MapSwapScript.Clicked");
        Assert.Equal("sprite=map1", Line("Map/Image"));
    }

    [Fact]
    public void PanelStack() {
        // Enabling a Tweener plays its panel open; Recipes, two below the top, shows alpha=0 while
        // Resources, just under Tips, does not.
        Run("send Recipes Tweener.enabled true", "send Resources Tweener.enabled true", "send Tips Tweener.enabled true");
        Assert.Equal("alpha=0 tween=open", Line("Recipes"));
        Assert.Equal("tween=open", Line("Resources"));
        // Escape closes only the top panel, Tips, and Recipes loses its alpha=0.
        Assert.False(Quits("key Escape"));
        Assert.Equal("tween=closed", Line("Tips"));
        Assert.Equal("tween=open", Line("Recipes"));
        // Two more Escapes empty the stack; the next Escape, with nothing open, quits.
        Run("key Escape", "key Escape");
        Assert.Equal("tween=closed", Line("Recipes"));
        Assert.True(Quits("key Escape"));
    }
}
