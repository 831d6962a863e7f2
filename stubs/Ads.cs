// Stand-ins for the two ad services the scripts call, Unity Ads (UnityEngine.Advertisements) and
// the Google Mobile Ads sample script: no network and no ads, each prints that one was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() { return initialized; }
        public static void Show() { System.Console.WriteLine("Unity Ads: ad shown"); }
    }
}

public class GoogleMobileAdsDemoScript : UnityEngine.MonoBehaviour
{
    public void ShowInterstitial() { System.Console.WriteLine("Google Mobile Ads: interstitial shown"); }
}
