/// <summary>
/// Raised while a Vungle ad is showing; VungleScript lowers it when the ad has finished.
/// </summary>
public class AppController
{
    public static bool adShowing;
}
