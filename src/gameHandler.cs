using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The gameplay scene's handler: shows the level numbered CurrentLevelNumber, counts the opponents
/// that fall, shows the fail panel and hides or shows the controls. Its *btn wrappers let the
/// scene's buttons reach the MyAdsHandler singleton; the others apply the rewards.
/// </summary>
public class gameHandler : MonoBehaviour
{
    /// <summary>
    /// One object per level, level 1 first.
    /// </summary>
    public GameObject[] Levels;
    public GameObject FailPanel;
    public GameObject GamePlayControles;
    public float ExtraTime = 30f;

    void Start()
    {
        GameObject level = Levels[GameManager.Instance.CurrentLevelNumber - 1];
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(Levels[i] == level);
        }

        GameManager.Instance.TotalEnemyToHit = level.GetComponentsInChildren<CharacterStuntManager>().Length;
        GameManager.Instance.EnemyHited = 0;
        GameManager.Instance.IsOpponentFall = false;
    }

    void Update()
    {
        // Each launched opponent raises IsOpponentFall once; it is counted here.
        if (GameManager.Instance.IsOpponentFall)
        {
            GameManager.Instance.IsOpponentFall = false;
            GameManager.Instance.EnemyHited++;
        }
    }

    public void SHowLevelFail()
    {
        FailPanel.SetActive(true);
        GamePLayControlesOff();
    }

    public void GamePLayControlesOff()
    {
        GamePlayControles.SetActive(false);
    }

    public void GamePLayControlesOn()
    {
        GamePlayControles.SetActive(true);
    }

    /// <summary>
    /// Moves on to the next level, unlocks it and loads this scene again; past the last level a
    /// random one is played, as in GameMainMenu.loadGamePlay.
    /// </summary>
    public void watchVideoSkipLevel()
    {
        GameManager.Instance.CurrentLevelNumber++;
        if (GameManager.Instance.GetLevelUnlock() < GameManager.Instance.CurrentLevelNumber)
        {
            GameManager.Instance.SetLevelUnlock();
        }
        if (GameManager.Instance.CurrentLevelNumber > GameManager.Instance.TotalLevelNumber)
        {
            GameManager.Instance.CurrentLevelNumber = Random.Range(1, GameManager.Instance.TotalLevelNumber);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Grants the level's score once more.
    /// </summary>
    public void WatchVideoToDoubleCoins()
    {
        GameManager.Instance.SetCoins(GameManager.Instance.LevelScore);
    }

    public void watchVideoGetTime()
    {
        GetComponent<TimerHandling>().Totalime += ExtraTime;
        ContinuePlay();
    }

    public void watchVideoGetHealth()
    {
        ContinuePlay();
    }

    void ContinuePlay()
    {
        FailPanel.SetActive(false);
        GamePLayControlesOn();
    }

    public void WatchVideotoSkipLevelbtn()
    {
        MyAdsHandler.Instance.WatchVideotoSkipLevelbtn();
    }

    public void WatchVideotoDoubleCoinsbtn()
    {
        MyAdsHandler.Instance.WatchVideotoDoubleCoinsbtn();
    }

    public void WatchVideotoGetTimebtn()
    {
        MyAdsHandler.Instance.WatchVideotoGetTimebtn();
    }

    public void WatchVideotoGetHealthbtn()
    {
        MyAdsHandler.Instance.WatchVideotoGetHealthbtn();
    }
}
