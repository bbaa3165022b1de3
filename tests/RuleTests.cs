/*
 * Checks single rules, each on a fresh scene: the description height steps, a panel kept out of
 * the Escape stack, a back event below the top, and lookups by name.
 */
using Xunit;
using static Screen;

/// <summary>
/// The rules and error paths the jobs rest on, where a fault could hide from the job tests.
/// </summary>
public class RuleTests {
    public RuleTests() {
        SceneBuilder.Build();
    }

    /// <summary>
    /// Each length sits on one side of a step: 99, 149, 249, 499 and 500 give 100, 170, 220, 350
    /// and 500; note x lifts 150 characters to 270.
    /// </summary>
    [Theory]
    [InlineData(99, null, 100)]
    [InlineData(149, null, 170)]
    [InlineData(249, null, 220)]
    [InlineData(499, null, 350)]
    [InlineData(500, null, 500)]
    [InlineData(150, "x", 270)]
    public void DescriptionHeightStepsAndBlankLineBonus(int length, string note, int height) {
        ConanResource resource = new ConanResource { name = "R", description = new string('a', length), note = note };
        Commands.Find("ResourceInfo").GetComponent<ResourceInfoScript>().loadItem(resource);
        Assert.EndsWith("size=1070," + height, Line("ResourceInfo/Layout/Description"));
        // The layout adds 380 and 200 around the description height.
        Assert.Equal("size=1080," + (380 + height + 200), Line("ResourceInfo/Layout"));
    }

    [Fact]
    public void NoBackPanelNeverEntersTheStack() {
        // Only the name changes, so leaving the stack rests on the name alone.
        Commands.Find("Tips").name = "Tips-NoBack";
        Run("send Tips-NoBack Tweener.enabled true");
        Assert.True(Quits("key Escape"));
        Assert.Equal("tween=open", Line("Tips-NoBack"));
    }

    [Fact]
    public void BackEventForAPanelNotOnTopKeepsTheStack() {
        // Enabling Recipes twice plays it back, per the Tweener stub, while Resources is on top;
        // neither Escape then quits.
        Run("send Recipes Tweener.enabled true", "send Resources Tweener.enabled true", "send Recipes Tweener.enabled true");
        Assert.False(Quits("key Escape"));
        Assert.Equal("tween=closed", Line("Resources"));
        Assert.False(Quits("key Escape"));
    }

    [Fact]
    public void FirstOfANameWinsAndUnknownNamesGiveNull() {
        MainController main = Commands.Find("Main").GetComponent<MainController>();
        Assert.Equal("1", main.GetRecipeByName("Campfire").level);
        Assert.Equal("Found everywhere.", main.GetResourceByName("Stone").description);
        Assert.Null(main.GetRecipeByName("Nothing"));
        Assert.Null(main.GetResourceByName("Nothing"));
        Assert.Null(main.GetItemByName("Nothing"));
    }
}
