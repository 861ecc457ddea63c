using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is the ad client that the Google Mobile Ads Unity plugin uses to create
    // interstitial ads.
    interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// This interface is internal by default, so only code in its own assembly can implement
        /// it.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
