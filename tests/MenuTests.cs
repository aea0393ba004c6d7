/*
 * Tests the loading screen and the main menu: panels and coin labels, links and quitting, the
 * daily reward, start flags, starting play and async loading. It also covers rewarded videos
 * through Unity Ads, AppLovin and Vungle, and purchases. Each test sets Advertisement.result, the
 * ready flags or Store.paid to pick an outcome, then reads coins from GameManager and the labels.
 */
using System;
using System.Linq;
using Billing;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadingScreenFillsOverMaxtimeThenLoadsTheMainMenu()
    {
        SceneManager.LoadScene(Scenes.Loading);
        // After 1 s the fill is 0.55 with text 55 %; after another second the main menu is active
        // and the text reads 100 %.
        Host.Wait(1);
        var screen = Find<LoadingScreen>();
        Assert.Equal(0.55f, screen.SliderImg.fillAmount, 3);
        Assert.Equal("55 %", screen.LoadingText.text);
        Host.Wait(1);
        Assert.Equal(Scenes.MainMenu, SceneManager.GetActiveScene().name);
        Assert.Equal("100 %", screen.LoadingText.text);
    }

    [Fact]
    public void EachPanelShowsAloneWithTheCoins()
    {
        var menu = Menu();
        GM.SetCoinsOnStart(120);
        // Each show method leaves only its own panel active, and the panel's coin label shows the
        // 120 set at start.
        menu.showSettingPanel();
        Assert.True(menu.SettingPanel.activeSelf);
        Assert.False(menu.MainMenuPanle.activeSelf);
        Assert.Equal("120", Coins(menu.SettingPanel));
        menu.showIAPPanel();
        menu.showLevelSelectionPanel();
        menu.showMainMenuPanle();
        Assert.True(menu.MainMenuPanle.activeSelf);
        Assert.DoesNotContain(new[] { menu.SettingPanel, menu.IAPPanel, menu.LevelSelectionPanel }, p => p.activeSelf);

        // SetCoins adds to the total, 120 + 5 = 125. After OnEnable the menu label shows it, as
        // does every panel with an Uper panel header except the daily reward panel.
        GM.SetCoins(5);
        menu.OnEnable();
        Assert.Equal("125", menu.CoinTxt.text);
        var canvas = menu.MainMenuPanle.transform.parent;
        for (int i = 0; i < canvas.childCount; i++)
        {
            var panel = canvas.GetChild(i).gameObject;
            if (panel.transform.Find("Uper panel") != null && panel != menu.DailyRewardPanel) Assert.Equal("125", Coins(panel));
        }
    }

    [Fact]
    public void LinksOpenTheirAddressAndExitQuits()
    {
        var menu = Menu();
        menu.showSettingPanel();
        // The output is captured because the link and quit calls only print; the main panel stays
        // up after exiting.
        var output = Output(() =>
        {
            menu.ShowPrivacyPolicyLink();
            menu.Rateus();
            menu.MoreApps();
            menu.ExitGame();
        });
        Assert.Contains("OpenURL: https://privacy.example/policy", output);
        Assert.Contains("OpenURL: market://details?id=" + Application.identifier, output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Developer", output);
        Assert.Contains("Application.Quit", output);
        Assert.True(menu.MainMenuPanle.activeSelf);
    }

    [Fact]
    public void DailyRewardGrantsTheBonusOfTheDaysPassed()
    {
        var menu = Menu();
        // The first visit stores PlayDate and gives no reward.
        Assert.True(PlayerPrefs.HasKey("PlayDate"));
        Assert.True(menu.MainMenuPanle.activeSelf);
        Assert.False(menu.DailyRewardPanel.activeSelf);

        // A play date three days back grants 200 coins, shown in the reward text and the panel's
        // label with a pick sound; the next visit that day grants nothing more.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-3)));
        menu = Menu();
        Assert.Equal(200, GM.GetCoins());
        Assert.Equal("200", menu.DailyRewardPanel.transform.Find("Panel/rewardText").GetComponent<Text>().text);
        Assert.Equal("200", Coins(menu.DailyRewardPanel));
        Assert.True(menu.DailyRewardPanel.activeSelf);
        Assert.False(menu.MainMenuPanle.activeSelf);
        var sounds = SoundManager.instance;
        Assert.Contains(sounds.audioSource.clip, sounds.picSounds);
        Assert.True(sounds.audioSource.isPlaying);

        menu = Menu();
        Assert.Equal(200, GM.GetCoins());
        Assert.True(menu.MainMenuPanle.activeSelf);
    }

    /// <summary>
    /// One day back gives the first bonus of 100; eight days, past the week, give 0, yet the panel
    /// still opens.
    /// </summary>
    [Theory]
    [InlineData(1, 100)]
    [InlineData(8, 0)]
    public void DailyRewardGivesTheFirstBonusOnDayOneAndNothingPastTheWeek(int days, int coins)
    {
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-days)));
        var menu = Menu();
        Assert.Equal(coins, GM.GetCoins());
        Assert.True(menu.DailyRewardPanel.activeSelf);
    }

    [Fact]
    public void StartFlagsSetOrClearTheCoinsAndResetTimeAndVolume()
    {
        // Loading without Frames lets the flag be set before the first frame runs; after that
        // frame coins are 2000 and time scale and volume are back to 1.
        SceneManager.LoadScene(Scenes.MainMenu);
        var menu = Find<GameMainMenu>();
        menu.AssignCoinsOnStart = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Frames(1);
        Assert.Equal(2000, GM.GetCoins());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(menu.WatchVideoCounterTxt, MyAdsHandler.WatchVideoCounterTExt);

        SceneManager.LoadScene(Scenes.MainMenu);
        // ClearPlayerPrefs empties the coins and removes PlayDate.
        Find<GameMainMenu>().ClearPlayerPrefs = true;
        Frames(1);
        Assert.Equal(0, GM.GetCoins());
        Assert.False(PlayerPrefs.HasKey("PlayDate"));
    }

    [Fact]
    public void PlayLoadsTheHighestUnlockedLevel()
    {
        var menu = Menu();
        // Two unlocks make level 3 the highest. Play shows the async screen, and after five frames
        // Level3 is loaded in place of Level1, with 3 opponents to hit.
        GM.SetLevelUnlock();
        GM.SetLevelUnlock();
        menu.loadGamePlay();
        Assert.True(menu.LoadAsynScreen.gameObject.activeSelf);
        Assert.Equal(3, GM.CurrentLevelNumber);
        Frames(5);
        Assert.True(Obj("Level3").activeSelf);
        Assert.Null(Obj("Level1"));
        Assert.Equal(3, GM.TotalEnemyToHit);
        Assert.Equal(0, GM.EnemyHited);
    }

    [Fact]
    public void PlayPastTheLastLevelPicksAnEarlierOne()
    {
        var menu = Menu();
        // With every level unlocked, the choice falls between 1 and one less than the total.
        for (int i = 0; i < GM.TotalLevelNumber; i++) GM.SetLevelUnlock();
        menu.loadGamePlay();
        Assert.InRange(GM.CurrentLevelNumber, 1, GM.TotalLevelNumber - 1);
    }

    [Fact]
    public void AsyncLoadingFollowsProgressThenSwitchesOrReloads()
    {
        Play(1);
        var loader = Find<AsynLoadingScreen>();
        // Progress rises 0.3 per frame up to 0.9: after two frames 0.6 of 0.9 shows as 66%, after
        // the third 0.9 shows as 100%, and the next frame activates the main menu.
        loader.LoadMainMenu();
        Assert.Equal("0%", loader.LoadingPercentageText.text);
        Frames(2);
        Assert.Equal("66%", loader.LoadingPercentageText.text);
        Assert.Equal(0.6f / 0.9f, loader.LoadingImage.fillAmount, 3);
        Frames(1);
        Assert.Equal("100%", loader.LoadingPercentageText.text);
        Frames(1);
        Assert.Equal(Scenes.MainMenu, SceneManager.GetActiveScene().name);

        var handler = Play(2);
        Find<AsynLoadingScreen>().Reload();
        Frames(5);
        // The reload destroys the old handler, which then compares equal to null.
        Assert.True(handler == null);
        Assert.True(Obj("Level2").activeSelf);
    }

    [Fact]
    public void MenuVideosGrantCoinsOnceTheAdHasFinished()
    {
        var menu = Menu();
        // Coins arrive a frame after the ad finishes: 300 for this video, 500 more for the next
        // (800), and the counter video leaves 4.
        menu.WatchVideo1000Coinsbtn();
        Assert.Equal(0, GM.GetCoins());
        Frames(1);
        Assert.Equal(300, GM.GetCoins());
        Assert.Equal("300", menu.CoinTxt.text);
        Assert.Equal("300", Coins(menu.GunSelectionPanel));

        menu.WatchVideo200Coinsbtn();
        Frames(1);
        Assert.Equal(800, GM.GetCoins());

        menu.WatchVideo5btn();
        Frames(1);
        Assert.Equal("4", menu.WatchVideoCounterTxt.text);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AnAdNotWatchedToTheEndGrantsNothing(ShowResult result)
    {
        var menu = Menu();
        // A skipped or failed ad grants nothing, even after two frames.
        Advertisement.result = result;
        menu.WatchVideo1000Coinsbtn();
        Frames(2);
        Assert.Equal(0, GM.GetCoins());
    }

    [Fact]
    public void TheFifthVideoShowsFiveAndTheCountStartsAgain()
    {
        var menu = Menu();
        // Five counter videos bring the label to 5; the sixth starts the count again at 4.
        for (int i = 0; i < 5; i++)
        {
            menu.WatchVideo5btn();
            Frames(1);
        }
        Assert.Equal("5", menu.WatchVideoCounterTxt.text);
        menu.WatchVideo5btn();
        Frames(1);
        Assert.Equal("4", menu.WatchVideoCounterTxt.text);
    }

    [Fact]
    public void WithoutUnityAdsAppLovinShowsTheVideoAndWithNeitherNothingDoes()
    {
        var menu = Menu();
        // With Unity Ads and AppLovin both unready nothing shows; once AppLovin is ready its shown
        // count rises by one and time is not paused.
        Advertisement.ready = false;
        int shown = AppLovin.shown;
        menu.WatchVideo1000Coinsbtn();
        Assert.Equal(shown, AppLovin.shown);
        AppLovin.ready = true;
        menu.WatchVideo1000Coinsbtn();
        Assert.Equal(shown + 1, AppLovin.shown);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AVungleVideoPausesTimeAndSoundAndGrantsWhenItEnds()
    {
        var menu = Menu();
        Advertisement.ready = false;
        Vungle.ready = true;
        // Vungle pauses time and volume and marks the ad as showing; a frame later 500 coins are
        // granted and both flags clear.
        menu.WatchVideo200Coinsbtn();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(AppController.adShowing);
        Frames(1);
        Assert.Equal(500, GM.GetCoins());
        Assert.False(AppController.adShowing);
        Assert.False(VungleScript.rewardedAd);
    }

    [Fact]
    public void PurchasesAskForEachProductAndUnpaidGrantNothing()
    {
        var menu = Menu();
        // Unpaid, each purchase prints that it was not paid, stores no key and grants no coins.
        var output = Output(() =>
        {
            menu.RemoveAds();
            menu.UnlOckAll();
            menu.BuyPack1();
            menu.BuyPack2();
        });
        foreach (var product in MyIAPManager.purchaseIDController.Select(p => p.purchaseID))
        {
            Assert.Contains("Purchase of " + product + " was not paid", output);
            Assert.False(PlayerPrefs.HasKey(product));
        }
        Assert.Equal(0, GM.GetCoins());
    }

    [Fact]
    public void APaidPackIsKeptAndGrantsItsCoins()
    {
        var menu = Menu();
        // Paid, pack 2 grants 4000 coins and stores 1 under the fourth product's ID.
        Store.paid = true;
        menu.BuyPack2();
        Assert.Equal(4000, GM.GetCoins());
        Assert.Equal(1, PlayerPrefs.GetInt(MyIAPManager.purchaseIDController[3].purchaseID));
    }
}
