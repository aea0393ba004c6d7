using UnityEngine;

/// <summary>
/// Lazily created singleton that is not a component, so it lives across scenes. Coins and the
/// unlocked level count are kept in PlayerPrefs; the rest is the state of the running game.
/// </summary>
public class GameManager
{
    private static GameManager instance;
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }

            return instance;
        }
    }

    GameManager()
    {

    }

    const string CoinsKey = "Coins";
    const string LevelUnlockKey = "LevelUnlock";

    /// <summary>
    /// Raised by an attack state's Animatorhandler; while it holds, new attacks are refused.
    /// </summary>
    public bool isclicekd;
    public int LevelScore;
    public int EnemyHited;
    public int TotalEnemyToHit;
    public bool IsOpponentFall;
    public int CurrentLevelNumber = 1;
    /// <summary>
    /// Two pages of five levels in levelSelection.
    /// </summary>
    public int TotalLevelNumber = 10;

    // Set by Item_Selecter.Awake to its own key prefixes.
    public string PlayerPrefsHelmetKey;
    public string PlayerPrefsMaskKey;
    public string PlayerPrefsSylinderKey;
    public string PlayerPrefsTubeKey;
    public string PlayerPrefsJacketKey;
    public string PlayerPrefsShoesKey;

    // Index of the equipped item of each gear category; 0 means none.
    public int SelectedHelmet;
    public int SelectedMask;
    public int SelectedSylinder;
    public int SelectedTube;
    public int SelectedJacket;
    public int SelectedShoes;

    public int GetCoins()
    {
        return PlayerPrefs.GetInt(CoinsKey);
    }

    /// <summary>
    /// Adds to the coins: SetCoins(500) gives 500 more.
    /// </summary>
    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt(CoinsKey, GetCoins() + coins);
    }

    public void DeductCoins(int coins)
    {
        PlayerPrefs.SetInt(CoinsKey, GetCoins() - coins);
    }

    /// <summary>
    /// Sets the coins to the given amount.
    /// </summary>
    public void SetCoinsOnStart(int coins)
    {
        PlayerPrefs.SetInt(CoinsKey, coins);
    }

    /// <summary>
    /// How many levels are unlocked; the first level always is.
    /// </summary>
    public int GetLevelUnlock()
    {
        return PlayerPrefs.GetInt(LevelUnlockKey, 1);
    }

    public void SetLevelUnlock()
    {
        PlayerPrefs.SetInt(LevelUnlockKey, GetLevelUnlock() + 1);
    }

    public void DeleteAllPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Needs a CustomPlayerComtroller in the scene.
    /// </summary>
    public void slowMotionEffects()
    {
        Object.FindObjectOfType<CustomPlayerComtroller>().SlowMotionEfect();
    }
}
