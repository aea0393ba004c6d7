/// <summary>
/// Listens for Vungle's finished ads. A finished ad that MyAdsHandler showed as rewarded grants
/// the flagged reward.
/// </summary>
public class VungleScript
{
    public static string vunglePlacementID = "REWARDED";
    public static bool rewardedAd;

    static VungleScript()
    {
        Vungle.onAdFinishedEvent += OnAdFinished;
    }

    static void OnAdFinished(string placementID, AdFinishedEventArgs args)
    {
        AppController.adShowing = false;
        if (rewardedAd && args.IsCompletedView)
        {
            rewardedAd = false;
            Data.RewardedAdWatched();
        }
    }
}
