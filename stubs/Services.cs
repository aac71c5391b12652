// Stand-ins for the ad network, the app store (always unpaid) and the share sheets: each prints what it shows.
using System;
using UnityEngine;

public static class AdManager
{
    public static void ShowInterstial(bool moreGames)
    {
        Console.WriteLine("Ad: interstitial (" + moreGames + ")");
    }

    public static void ShowMoreApps()
    {
        Console.WriteLine("Ad: more apps page");
    }

    public static void ShowRewardedVideo(Action watched)
    {
        Console.WriteLine("Ad: rewarded video watched");
        watched();
    }
}

public class KTInApp : MonoBehaviour
{
    static KTInApp sharedController;

    void Start ()
    {
        sharedController = this;
    }

    public static KTInApp SharedController()
    {
        return sharedController;
    }

    public void Purchase(string productId, Action<bool> purchased)
    {
        Console.WriteLine("App store: " + productId + " not purchased");
        purchased?.Invoke(false);
    }

    public void RestorePurchases()
    {
        Console.WriteLine("App store: nothing restored");
    }
}

public class ShareBunch
{
    public static ShareBunch GetInstance()
    {
        return new ShareBunch();
    }

    public void ShareText(string text)
    {
        Console.WriteLine("Android share sheet: " + text);
    }
}

public class ShareController
{
    public static ShareController SharedController()
    {
        return new ShareController();
    }

    public void ShowView(string text)
    {
        Console.WriteLine("iOS share sheet: " + text);
    }
}
