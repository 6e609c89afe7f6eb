// Stand-ins for the ad services (AdMob, Unity Ads, Heyzap and StartApp), which are not rebuilt:
// each prints which ad was asked for.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowAdmobInterstitial() { Console.WriteLine("Ad: AdMob interstitial"); }
    public void ShowUnityAds() { Console.WriteLine("Ad: Unity Ads video"); }
    public void ShowHeyzapInterstitial() { Console.WriteLine("Ad: Heyzap interstitial"); }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool ready;

        public static void loadAd() { ready = true; }

        // Shows a ready ad and answers true; with none ready, answers false.
        public static bool onBackPressed(string gameObjectName)
        {
            if (!ready) return false;
            ready = false;
            Console.WriteLine("Ad: StartApp back ad from " + gameObjectName);
            return true;
        }
    }
}
