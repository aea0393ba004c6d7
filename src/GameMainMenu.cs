/*
 * Drives the main menu screen: it switches between a set of UI panels, keeps their coin labels in
 * step with GameManager's coin count, grants the daily reward on start, and forwards ad and
 * purchase buttons to MyAdsHandler. Awake prepares the daily reward data before Start checks it,
 * and Start then shows either the reward panel or the main menu. Each show method activates its
 * panel and hides the main menu, and most also refresh that panel's coin label. Only
 * showMainMenuPanle and showIAPPanel hide the other panels. Starting gameplay goes through the
 * async loading screen and picks the level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMainMenu : MonoBehaviour {
    /// <summary>
    /// Looked up in Awake under the daily reward panel; Start passes it to DR.GiveReward.
    /// </summary>
    private Text DailyrewardText;
      public GameObject ObjevtivePanel;
    public GameObject LanguagePanel;
    public GameObject MainMenuPanle;
    public GameObject LevelSelectionPanel;
    public GameObject GunSelectionPanel;
    public GameObject IAPPanel;
    public GameObject SettingPanel;
    public GameObject PrivacyPanel;
    public GameObject RateUsPanel;
    public GameObject ExitPanel;
    public GameObject DailyRewardPanel;

    public Text WatchVideoCounterTxt;
    public Text CoinTxt;
    //Scene Management

    public Transform LoadAsynScreen;

    // Coins

    public int Coins = 2000;

    [Header("Use only when you need Assign Coins On Start")]
    [Space(10)]
    public bool AssignCoinsOnStart;

    [Header("Use only when you need to Clear All PlayerPrefs")]
    [Space(10)]
    [Tooltip("Use only when you need to ClearPrefs.if it checked always then it will clear on every time when mainmenu scene loaded")]
    public bool ClearPlayerPrefs;
    /// <summary>
    /// Must be assigned, because Awake calls DailyPrefsChecking on it, and Unity runs Awake before
    /// Start asks IsDayComplete.
    /// </summary>
    public DailyReward DR;
    private void Awake()
    {
        DR.DailyPrefsChecking();
        // This path must exist under DailyRewardPanel, or GetComponent is called on a null
        // Transform and throws.
        DailyrewardText = DailyRewardPanel.transform.Find("Panel/rewardText").GetComponent<Text>();
    }
    /// <summary>
    /// Public so that MyAdsHandler can call it after granting ad coins, which refreshes every coin
    /// label at once; each listed panel needs an "Uper panel/coins/coins text" child.
    /// </summary>
    public void OnEnable()
    {
        CoinTxt.text = GameManager.Instance.GetCoins().ToString();
        LanguagePanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        RateUsPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        ExitPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        SettingPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        IAPPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        PrivacyPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        GunSelectionPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();

    }
    void Start() {


              
        // On a reward day, DifferenceChecking().Days and the label to fill go to GiveReward, and
        // the panel's coin label is read only after GiveReward has run.
        if (DR.IsDayComplete())
        {
            DR.GiveReward(DR.DifferenceChecking().Days, DailyrewardText);
           
            DailyRewardPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString(); 
            showDailyRewardPanel();
        }
        else
        {
            showMainMenuPanle();
        }
        // Both inspector switches act on every load of this scene while they are ticked, and they
        // run after the panel choice above.
        if (AssignCoinsOnStart)
        {
            GameManager.Instance.SetCoinsOnStart(Coins);

        }

        if (ClearPlayerPrefs)
        {
            GameManager.Instance.DeleteAllPrefs();
        }


        // Restores normal time and sound; the Vungle ad path in MyAdsHandler sets both to zero.
        Time.timeScale = 1;
        AudioListener.volume = 1;

        // The label is optional; when it is set, it becomes the shared static label that
        // MyAdsHandler.Watched5Video writes the remaining count into.
        if (WatchVideoCounterTxt)
        {
            MyAdsHandler.WatchVideoCounterTExt = WatchVideoCounterTxt;
        }
    }

    #region Questions Lottery
    public void showLanguagePanel()
    {
        if (LanguagePanel.activeInHierarchy == false)
        {
            LanguagePanel.SetActive(true);
        }
        // The coin label is refreshed even when the panel was already open.
        LanguagePanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        HideMainMenuPanle();
    }

    public void HideLanguagePanel()
    {
        if (LanguagePanel.activeInHierarchy == true)
        {
            LanguagePanel.SetActive(false);
        }
    }
    #endregion

    #region Objective
    public void ShowObjectivePanel()
    {
        if (ObjevtivePanel.activeInHierarchy == false)
        {
            ObjevtivePanel.SetActive(true);
        }
        // Also closes level selection and settings, so this panel can be opened from either of
        // them.
        HideMainMenuPanle();
        HideLevelSelectionPanel();
        HideSettingPanel();

    }
    public void HideObjectivePanel()
    {
        if (ObjevtivePanel.activeInHierarchy == true)
        {
            ObjevtivePanel.SetActive(false);
        }
    }
    #endregion
    #region mainMenu
    public void showMainMenuPanle()
    {
        if (MainMenuPanle.activeInHierarchy == false)
        {
            MainMenuPanle.SetActive(true);

        }

        // Hides every other panel so that the main menu is shown alone.
        HideGunSelectionPanel();
        HideObjectivePanel();
        HideLevelSelectionPanel();
        HideSettingPanel();
        HideIAPPanel();
        HideLanguagePanel();
        HidePrivacyPanel();
        HideRateUsPanel();
        HideExitPanel();
    HideDailyRewardPanel();

        
    }



    public void HideMainMenuPanle()
    {
        if (MainMenuPanle.activeInHierarchy == true)
        {
            MainMenuPanle.SetActive(false);
        }
    }
    #endregion

    #region LevelSelection
    public void showLevelSelectionPanel()
    {
        if (LevelSelectionPanel.activeInHierarchy == false)
        {
            LevelSelectionPanel.SetActive(true);
        }

        HideMainMenuPanle();
    }
    public void HideLevelSelectionPanel()
    {
        if (LevelSelectionPanel.activeInHierarchy == true)
        {
            LevelSelectionPanel.SetActive(false);
        }
    }
    #endregion

    #region RateUs
    public void showRateUsPanel()
    {
        if (RateUsPanel.activeInHierarchy == false)
        {
            RateUsPanel.SetActive(true);
        }
        RateUsPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();

        HideMainMenuPanle();
    }

    public void HideRateUsPanel()
    {
        if (RateUsPanel.activeInHierarchy == true)
        {
            RateUsPanel.SetActive(false);
        }
    }
    #endregion
    #region ExitPanel
    public void showExitPanel()
    {
        if (ExitPanel.activeInHierarchy == false)
        {
            ExitPanel.SetActive(true);
        }
        ExitPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();

        // Also closes the rate-us panel, so the exit panel can be reached from it.
        HideRateUsPanel();
        HideMainMenuPanle();
    }

    public void HideExitPanel()
    {
        if (ExitPanel.activeInHierarchy == true)
        {
            ExitPanel.SetActive(false);
        }
    }
    #endregion

    #region settings
    public void showSettingPanel()
    {
        if (SettingPanel.activeInHierarchy == false)
        {
            SettingPanel.SetActive(true);
        }

        SettingPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        HideMainMenuPanle();
    }
    public void HideSettingPanel()
    {
        if (SettingPanel.activeInHierarchy == true)
        {
            SettingPanel.SetActive(false);
        }
    }
    #endregion

    #region IAP

    public void showIAPPanel()
    {
        if (IAPPanel.gameObject.activeInHierarchy == false)
        {
            IAPPanel.SetActive(true);
        }
        IAPPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();

        // The store hides the other panels itself, in the same way as showMainMenuPanle.
        HideGunSelectionPanel();
        HideObjectivePanel();
        HideLevelSelectionPanel();
        HideSettingPanel();
        HideMainMenuPanle();
        HideLanguagePanel();
        HidePrivacyPanel();
        HideRateUsPanel();
        HideExitPanel();
    }
    public void HideIAPPanel()
    {
        if (IAPPanel.gameObject.activeInHierarchy == true)
        {
            IAPPanel.SetActive(false);
        }
    }
    #endregion

    #region Gun

    public void showGunSelectionPanel()
    {
        if (GunSelectionPanel.activeInHierarchy == false)
        {
            GunSelectionPanel.SetActive(true);
        }
        HideMainMenuPanle();
    }
    public void HideGunSelectionPanel()
    {
        if (GunSelectionPanel.activeInHierarchy == true)
        {
            GunSelectionPanel.SetActive(false);
        }
    }
    #endregion
    #region DayReward

    public void showDailyRewardPanel()
    {
        if (DailyRewardPanel.activeInHierarchy == false)
        {
            DailyRewardPanel.SetActive(true);
        }
        // Plays a sound each time the panel is shown, including when Start opens it for a reward
        // day.
        SoundManager.instance.RandomePicsound();
        HideMainMenuPanle();
    }

    public void HideDailyRewardPanel()
    {
        if (DailyRewardPanel.activeInHierarchy == true)
        {
            DailyRewardPanel.SetActive(false);
        }
    }
    #endregion
    #region Privacy
    public void showPrivacyPanel()
    {
        if (PrivacyPanel.activeInHierarchy == false)
        {
            PrivacyPanel.SetActive(true);
        }
        PrivacyPanel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text = GameManager.Instance.GetCoins().ToString();
        HideMainMenuPanle();
    }

    public void HidePrivacyPanel()
    {
        if (PrivacyPanel.activeInHierarchy == true)
        {
            PrivacyPanel.SetActive(false);
        }
    }
    #endregion

    #region PrivacyPolicy
    public void ShowPrivacyPolicyLink()
    {
        // Opens the policy page outside the app, then returns to the main menu.
        Application.OpenURL("https://privacy.example/policy");
        showMainMenuPanle();
    }

    #endregion

    #region Exit
    public void ExitGame()
    {
        Application.Quit();
    }
    #endregion
    #region RateUs 
    public void Rateus()
    {
        // Opens the store page for this app's own identifier through the market: scheme.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    #endregion


    #region MoreApps 
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
    #endregion

    #region LoadingScene

    public void loadGamePlay()
    {
        // The loading screen is activated before GamePlay is called, because its coroutine cannot
        // start on an inactive object.
        LoadAsynScreen.gameObject.SetActive(true);
        LoadAsynScreen.GetComponent<AsynLoadingScreen>().GamePlay();
        // The level is set after the load has started; the coroutine only lets the new scene
        // activate on a later frame.
        GameManager.Instance.CurrentLevelNumber = GameManager.Instance.GetLevelUnlock();
        // Past the last level, a random level is chosen instead. Random.Range with ints excludes
        // the upper bound, so with 10 levels it picks from 1 to 9.
        if (GameManager.Instance.CurrentLevelNumber > GameManager.Instance.TotalLevelNumber)
        {
            GameManager.Instance.CurrentLevelNumber = Random.Range(1, GameManager.Instance.TotalLevelNumber);
        }
    }


    /// <summary>
    /// These buttons only forward to the MyAdsHandler singleton, which shows the ad or starts the
    /// purchase.
    /// </summary>
    public void WatchVideo5btn()
    {
        MyAdsHandler.Instance.WatchVideo5btn();
    }

    public void WatchVideo1000Coinsbtn()
    {
        MyAdsHandler.Instance.WatchVideo1000Coinsbtn();
    }

    public void WatchVideo200Coinsbtn()
    {
        MyAdsHandler.Instance.WatchVideo200Coinsbtn();
    }


    public void BuyPack1()
    {
        MyAdsHandler.Instance.BuyPack1();
    }
    public void BuyPack2()
    {
        MyAdsHandler.Instance.BuyPack2();
    }
    public void RemoveAds()
    {
        MyAdsHandler.Instance.RemoveAds();
    }

    public void UnlOckAll()
    {
        MyAdsHandler.Instance.UnlOckAll();
    }



    #endregion


    /// <summary>
    /// Both methods only write a log line and touch no state.
    /// </summary>
    public void Downtest()
    {
        print("Daddo Trying teiyn teiyn");
    }
    public void Uptest()
    {
        print("Daddo Trying teiyn teiyn bund");
    }

}
