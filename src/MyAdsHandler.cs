/*
 * Routes rewarded-ad and purchase requests from the game's screens through one lazily created
 * singleton that is not a MonoBehaviour. Each button method raises a public static flag naming its
 * reward and calls ShowRewardedAd, which tries three ad networks in turn. The matching static
 * method clears that flag, and most of these methods first act on GameManager or on a scene object
 * found with FindObjectOfType. Purchase methods find MyIAPManager and buy a product by its index
 * in purchaseIDController. Scene objects that have been found are cached in fields and reused on
 * later calls.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MyAdsHandler
{

    private static MyAdsHandler instance;
    /// <summary>
    /// GameMainMenu.Start sets this label when its counter label is assigned, and Watched5Video
    /// writes into it.
    /// </summary>
    public static UnityEngine.UI.Text WatchVideoCounterTExt;
    /// <summary>
    /// Created on first access; the private constructor keeps this the only instance.
    /// </summary>
    public static MyAdsHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MyAdsHandler();
            }

            return instance;
        }
    }

    MyAdsHandler()
    {

    }



    // Call this function to show the rewarded ad.
    public void ShowRewardedAd()
    {
        // Tries Unity Ads' "rewardedVideo" placement first, then AppLovin, then Vungle. If none of
        // them is ready, nothing is shown and any reward flag the caller raised stays set.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Only the Unity Ads path registers a result callback here.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            // Vungle playback pauses the game and mutes audio; GameMainMenu.Start sets both back
            // to 1.
            Time.timeScale = 0;

            AudioListener.volume = 0;
        }

    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                // Only a fully watched ad reaches Data.RewardedAdWatched; a skipped or failed ad
                // only logs.
                Data.RewardedAdWatched();


                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");

                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;

        }
    }



    public void WatchVideo5btn()
    {
        is5Video = true;
        ShowRewardedAd();
    }
    static int numberofWatchVideo = 5;
    public static void Watched5Video()
    {
        is5Video = false;


        // Counts watches in PlayerPrefs and shows how many remain out of numberofWatchVideo. With
        // 5, stored counts of 1 to 4 show 4 down to 1. The fifth watch shows 5 and resets the
        // stored count to 0, so the cycle starts again.
        PlayerPrefs.SetInt("WatchVideoCounter", PlayerPrefs.GetInt("WatchVideoCounter") + 1);

        counter = numberofWatchVideo - PlayerPrefs.GetInt("WatchVideoCounter");
        if (PlayerPrefs.GetInt("WatchVideoCounter") == numberofWatchVideo)
        {
            counter = numberofWatchVideo;
        }

        if (PlayerPrefs.GetInt("WatchVideoCounter") >= numberofWatchVideo)
        {
            PlayerPrefs.SetInt("WatchVideoCounter", 0);
            Debug.Log("inside WatchVideoCounter");
        }


        // WatchVideoCounterTExt must have been handed over by GameMainMenu before this runs.
        WatchVideoCounterTExt.text = counter.ToString();
    }

    private static int counter;

    public static bool is5Video;
    public static bool isWatchVideo1000Coins;
    public static bool isWatchVideo200Coins;
    public static bool iswatchVideoContinue;
    public static bool iswatchVideoDoubleCoins;
    public static bool iswatchVideoSkipLevel;
    public static bool iswatchVideoSkipLevelLevelSelection;
    public static bool iswatchVideoTime;
    public static bool iswatchVideoHealth;

    public static bool isWatchVideoItemUnlock;
    public static bool isWatchVideoItemUnlockGamePlay;



    public void WatchVideo1000Coinsbtn()
    {
        ShowRewardedAd();
        isWatchVideo1000Coins = true;
    }


    public static void WatchedVideo1000Coins()
    {

        // Coins go through GameManager.SetCoins.
        GameManager.Instance.SetCoins(300);

        isWatchVideo1000Coins = false;

        // When a GameMainMenu is in the scene, its public OnEnable refreshes the coin labels;
        // otherwise only the coin count changes.
        if (Object.FindObjectOfType<GameMainMenu>())
        {

            Object.FindObjectOfType<GameMainMenu>().OnEnable();
        }
    }

    public void WatchVideo200Coinsbtn()
    {
        ShowRewardedAd();
        isWatchVideo200Coins = true;
    }


    public static void WatchedVideo200Coins()
    {

        GameManager.Instance.SetCoins(500);

        isWatchVideo200Coins = false;

        if (Object.FindObjectOfType<GameMainMenu>())
        {

            Object.FindObjectOfType<GameMainMenu>().OnEnable();
        }
    }



    public void WatchVideoItemUnlockbtn()
    {
        isWatchVideoItemUnlock = true;
        ShowRewardedAd();
    }


    public static void WatchVideoItemUnlock()
    {

        // Requires an Item_Selecter in the scene; if FindObjectOfType returns null, this call
        // throws.
        Object.FindObjectOfType<Item_Selecter>().WatchVideoUnlockItemSuccess();
        isWatchVideoItemUnlock = false;
    }


    public void watchVideoSBuyItemGamePLaybtn()
    {
        ShowRewardedAd();
        isWatchVideoItemUnlockGamePlay = true;
    }

    public static void watchVideoSBuyItemGamePLay()
    {
        
        isWatchVideoItemUnlockGamePlay = false;
    }


    public void WatchVideotoContinuebtn()
    {
        ShowRewardedAd();
        iswatchVideoContinue = true;
    }


    public static void WatchVideotoContinue()
    {

        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType<gameHandler>();
        }

        iswatchVideoContinue = false;
    }

    public void WatchVideotoSkipLevelbtn()
    {
        ShowRewardedAd();
        iswatchVideoSkipLevel = true;
    }


    public static void WatchVideotoSkipLevel()
    {
        // The cached gameHandler is static and is only looked up while it is null. Unity's == also
        // treats a destroyed object as null, so after a scene reload the handler is looked up
        // again.
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType<gameHandler>();
        }
        GameHandler.watchVideoSkipLevel();

        iswatchVideoSkipLevel = false;
    }

    public void WatchVideotoSkipLevelLevelSelectionbtn()
    {
        ShowRewardedAd();
        iswatchVideoSkipLevelLevelSelection = true;
    }


    public static void WatchVideotoSkipLevelLevelSelection()
    {
        // The same lazy lookup is used for the level selection page, which then advances and
        // unlocks a level.
        if (levleSelection == null)
        {
            levleSelection = Object.FindObjectOfType<levelSelectionSInglePage>();
        }
        levleSelection.WatchVideotoSkipLevelLevleSeelction();

        iswatchVideoSkipLevelLevelSelection = false;
    }


    public void WatchVideotoDoubleCoinsbtn()
    {
        ShowRewardedAd();
        iswatchVideoDoubleCoins = true;
    }


    public static void WatchVideotoDoubleCoins()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType<gameHandler>();
        }
        GameHandler.WatchVideoToDoubleCoins();

        iswatchVideoDoubleCoins = false;
    }

    public void WatchVideotoGetTimebtn()
    {
        ShowRewardedAd();
        iswatchVideoTime = true;
    }


    public static void WatchVideotoGetTime()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType<gameHandler>();
        }
        GameHandler.watchVideoGetTime();

        iswatchVideoTime = false;
    }

    public void WatchVideotoGetHealthbtn()
    {
        ShowRewardedAd();
        iswatchVideoHealth = true;
    }


    public static void WatchVideotoGetHealth()
    {
        if (GameHandler == null)
        {
            GameHandler = Object.FindObjectOfType<gameHandler>();
        }
        GameHandler.watchVideoGetHealth();

        iswatchVideoHealth = false;
    }


    public void UnlOckAll()
    {

        // !iap is also true for a destroyed MyIAPManager, so a stale reference is looked up again.
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }

        // Product slots are fixed by index: UnlOckAll uses 1 and RemoveAds uses 0, both passing 0,
        // while BuyPack1 and BuyPack2 use 2 and 3, passing 2000 and 4000. The order of
        // purchaseIDController must match.
        iap.BuyProductID(MyIAPManager.purchaseIDController[1].purchaseID,0);
    }

    public void RemoveAds()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }

        iap.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID, 0);
    }

    public void BuyPack1()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }

        iap.BuyProductID(MyIAPManager.purchaseIDController[2].purchaseID, 2000);
    }
    public void BuyPack2()
    {
        if (iap == null || !iap)
        {
            iap = Object.FindObjectOfType<MyIAPManager>();
        }

        iap.BuyProductID(MyIAPManager.purchaseIDController[3].purchaseID, 4000);
    }

    /// <summary>
    /// An instance field, unlike the static scene caches below; it lives as long as the singleton.
    /// </summary>
    MyIAPManager iap;

    static gameHandler GameHandler;
    static levelSelectionSInglePage levleSelection;
}
