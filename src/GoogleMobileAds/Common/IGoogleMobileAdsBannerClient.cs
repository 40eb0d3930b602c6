using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // An interface that bridges a GoogleMobileAds.Api.BannerView to platform specific implementations.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create a banner ad with the specified id, size and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Load an ad with the specified configuration.
        void LoadAd(AdRequest request);

        // Show the banner.
        void ShowBannerView();

        // Hide the banner.
        void HideBannerView();

        // Destroy the banner.
        void DestroyBannerView();
    }
}
