using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // An interface that bridges a GoogleMobileAds.Api.InterstitialAd to platform specific implementations.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // CreateInterstitialAd(string)
        // Create a InterstitialAd with the specified id.
        void CreateInterstitialAd(string adUnitId);

        // LoadAd(AdRequest)
        // Loads an interstitial ad.
        void LoadAd(AdRequest request);

        // IsLoaded()
        // Checks if an interstitial has loaded.
        bool IsLoaded();

        // ShowInterstitial()
        // Show the interstitial.
        void ShowInterstitial();

        // DestroyInterstitial()
        // Destroy the interstitial.
        void DestroyInterstitial();
    }
}
