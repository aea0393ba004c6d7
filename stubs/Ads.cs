// Stand-ins for the ad services the game calls: Unity Ads (UnityEngine.Advertisements), AppLovin and
// Vungle. Plain stand-ins that show no ad. Unity Ads is ready and reports Finished; AppLovin and
// Vungle are not ready. Only a test changes these answers.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;

        /// <summary>Reports the result on the next frame, as the service does once the ad has played.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            var shown = result;
            Engine.Later(() => options.resultCallback?.Invoke(shown));
        }
    }
}

public static class AppLovin
{
    public static bool ready;
    public static int shown;

    public static bool IsIncentInterstitialReady() => ready;

    public static void ShowRewardedInterstitial()
    {
        shown++;
        Debug.Log("AppLovin: rewarded interstitial shown");
    }
}

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
}

public static class Vungle
{
    public static bool ready;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;

    public static bool isAdvertAvailable(string placementID) => ready;

    /// <summary>Reports the finished ad to the listeners on the next frame.</summary>
    public static void playAd(string placementID) =>
        Engine.Later(() => onAdFinishedEvent?.Invoke(placementID, new AdFinishedEventArgs { IsCompletedView = true }));
}
