/*
 * Single-page level selection: hides the lock images of unlocked levels and, when
 * IsUsingWatchVideo is on, reveals a watch-video button on the first locked level. Skipping a
 * level goes through MyAdsHandler, whose WatchVideotoSkipLevelLevelSelection finds this page and
 * calls WatchVideotoSkipLevelLevleSeelction. That call advances the current level, unlocks one
 * more, and re-runs OnEnable to redraw the page.
 */
using UnityEngine;
using UnityEngine.UI;


public class levelSelectionSInglePage : MonoBehaviour
{
    public Transform BackButton;
    public Transform ObjectivePanel;

    public Transform LoadAsynScreen;

    public GameObject[] LockImages;

    public bool IsUsingWatchVideo;
    public GameObject[] WatchVideoButtons;

    // Use this for initialization
    void OnEnable()
    {
        // Ensures at least one level is unlocked before the locks are drawn.
        if (GameManager.Instance.GetLevelUnlock() < 1)
        {
            GameManager.Instance.SetLevelUnlock();
        }

        // WatchVideoButtons may be shorter than LockImages or hold empty slots, as below.
        for (int i = 0; i < LockImages.Length; i++)
        {
            if (i < GameManager.Instance.GetLevelUnlock())
            {
                LockImages[i].SetActive(false);
                if (i < WatchVideoButtons.Length && WatchVideoButtons[i])
                WatchVideoButtons[i].SetActive(false);
            }
            else
            {
                LockImages[i].SetActive(true);
            }
        }

        if (IsUsingWatchVideo)
        {
            // The unlock count, used as an index, points at the first locked level: with 3
            // unlocked, button 3 is shown. No button shows once the unlock count reaches the
            // array's length.
            if (GameManager.Instance.GetLevelUnlock() < WatchVideoButtons.Length)
            {
                if (WatchVideoButtons[GameManager.Instance.GetLevelUnlock()])
                {
                    WatchVideoButtons[GameManager.Instance.GetLevelUnlock()].SetActive(true);
                }
            }
        }
    }



    public  void LevelSelect(int LevelNumber)
    {
        GameManager.Instance.CurrentLevelNumber = LevelNumber;
        Next();
    }

    public void Next()
    {
        LoadAsynScreen.gameObject.SetActive(true);
        LoadAsynScreen.GetComponent<AsynLoadingScreen>().GamePlay();
        
    }


    public void WatchVideotoSkipLevelLevleSeelctionbtn()
    {
        // Only starts the ad; the skip itself happens when MyAdsHandler calls back into this page.
        MyAdsHandler.Instance.WatchVideotoSkipLevelLevelSelectionbtn();
    }

    public void WatchVideotoSkipLevelLevleSeelction()
    {
        GameManager.Instance.CurrentLevelNumber++;
        GameManager.Instance.SetLevelUnlock();
        // Re-running OnEnable hides the lock and the button of the newly unlocked level, and shows
        // the button for the next locked one.
        OnEnable();
        print(GameManager.Instance.GetLevelUnlock());
    }
}
