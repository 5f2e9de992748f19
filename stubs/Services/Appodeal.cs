// Stand-in for the Appodeal ads SDK: no advert is ever loaded, so none is shown.
namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;

        /// <summary>
        /// Always false, unlike the SDK, which reports whether such an advert is loaded.
        /// </summary>
        public static bool isLoaded(int adTypes)
        {
            return false;
        }

        public static bool show(int adTypes)
        {
            return false;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener)
        {
        }
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }
}
