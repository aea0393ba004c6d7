/// <summary>
/// Called when a rewarded ad has been watched to the end. Grants the reward of every flag that a
/// MyAdsHandler *btn method raised; each reward method lowers its own flag.
/// </summary>
public class Data
{
    public static void RewardedAdWatched()
    {
        if (MyAdsHandler.is5Video)
        {
            MyAdsHandler.Watched5Video();
        }
        if (MyAdsHandler.isWatchVideo1000Coins)
        {
            MyAdsHandler.WatchedVideo1000Coins();
        }
        if (MyAdsHandler.isWatchVideo200Coins)
        {
            MyAdsHandler.WatchedVideo200Coins();
        }
        if (MyAdsHandler.isWatchVideoItemUnlock)
        {
            MyAdsHandler.WatchVideoItemUnlock();
        }
        if (MyAdsHandler.isWatchVideoItemUnlockGamePlay)
        {
            MyAdsHandler.watchVideoSBuyItemGamePLay();
        }
        if (MyAdsHandler.iswatchVideoContinue)
        {
            MyAdsHandler.WatchVideotoContinue();
        }
        if (MyAdsHandler.iswatchVideoSkipLevel)
        {
            MyAdsHandler.WatchVideotoSkipLevel();
        }
        if (MyAdsHandler.iswatchVideoSkipLevelLevelSelection)
        {
            MyAdsHandler.WatchVideotoSkipLevelLevelSelection();
        }
        if (MyAdsHandler.iswatchVideoDoubleCoins)
        {
            MyAdsHandler.WatchVideotoDoubleCoins();
        }
        if (MyAdsHandler.iswatchVideoTime)
        {
            MyAdsHandler.WatchVideotoGetTime();
        }
        if (MyAdsHandler.iswatchVideoHealth)
        {
            MyAdsHandler.WatchVideotoGetHealth();
        }
    }
}
