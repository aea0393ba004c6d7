/*
 * Checks the menu's two level-selection screens. The two-page selector opens on the page holding
 * the current level and shows locks by the unlocked count. The single page adds a video button for
 * the first locked level, and that video unlocks one more level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
    /// <summary>
    /// Gives the indices of the active objects: active flags off, on, on give { 1, 2 }.
    /// </summary>
    static int[] Shown(GameObject[] objects) => Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    static bool Showing(Transform page, string state) => page.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void TwoPagesOpenOnTheCurrentLevelsPageWithLocksByUnlockedCount()
    {
        var menu = Menu();
        // Six unlocks raise the unlocked count from 1 to 7, so lock images 7 to 9 show; level 7
        // lies on the second page, which opens with Next disabled.
        for (int i = 0; i < 6; i++) GM.SetLevelUnlock();
        GM.CurrentLevelNumber = 7;
        menu.showLevelSelectionPanel();
        var selection = Find<levelSelection>();
        Assert.False(selection.NextButton.interactable);
        Assert.True(selection.PreviousButton.interactable);
        Assert.True(Showing(selection.LevelPanel2, "ShowLevelPanel"));
        Assert.True(Showing(selection.LevelPanel1, "HideLevelPanel"));
        Assert.Equal(new[] { 7, 8, 9 }, Shown(selection.LockImages));

        selection.PreviousLevel();
        Assert.True(selection.NextButton.interactable);
        Assert.True(Showing(selection.LevelPanel1, "ShowLevelPanel"));
        // Five frames give the selected level time to load before Level4 is looked up.
        selection.LevelSelect(4);
        Frames(5);
        Assert.True(Obj("Level4").activeSelf);
    }

    [Fact]
    public void LevelFiveOpensOnTheFirstPage()
    {
        var menu = Menu();
        GM.CurrentLevelNumber = 5;
        menu.showLevelSelectionPanel();
        Assert.True(Showing(Find<levelSelection>().LevelPanel1, "ShowLevelPanel"));
    }

    [Fact]
    public void SinglePageOffersAVideoForTheFirstLockedLevelThatUnlocksIt()
    {
        var menu = Menu();
        GM.SetLevelUnlock();
        GM.SetLevelUnlock();
        menu.ShowObjectivePanel();
        var single = Find<levelSelectionSInglePage>();
        // Two unlocks give 3: lock images from index 3 on show and the video button sits on index
        // 3; the video raises the count to 4 and both move up by one.
        Assert.Equal(Enumerable.Range(3, 7), Shown(single.LockImages));
        Assert.Equal(new[] { 3 }, Shown(single.WatchVideoButtons));

        single.WatchVideotoSkipLevelLevleSeelctionbtn();
        Frames(1);
        Assert.Equal(4, GM.GetLevelUnlock());
        Assert.Equal(Enumerable.Range(4, 6), Shown(single.LockImages));
        Assert.Equal(new[] { 4 }, Shown(single.WatchVideoButtons));
        single.LevelSelect(2);
        Frames(5);
        Assert.True(Obj("Level2").activeSelf);
    }

    [Fact]
    public void WithoutVideosTheSinglePageNeedsNoVideoButtons()
    {
        var menu = Menu();
        var single = menu.ObjevtivePanel.GetComponent<levelSelectionSInglePage>();
        // With videos off and no buttons, every image from index 1 shows, as the unlocked count
        // stays at 1.
        single.IsUsingWatchVideo = false;
        single.WatchVideoButtons = new GameObject[0];
        menu.ShowObjectivePanel();
        Assert.Equal(Enumerable.Range(1, 9), Shown(single.LockImages));
    }
}
