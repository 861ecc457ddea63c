using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is the ad client that the Google Mobile Ads Unity plugin uses to create
    // banner ads.
    /// <summary>
    /// This interface is internal by default, so only code in its own assembly can implement
    /// it.
    /// </summary>
    interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
