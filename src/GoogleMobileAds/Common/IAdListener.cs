namespace GoogleMobileAds.Common
{
    // An interface that bridges a GoogleMobileAds.Api.AdBase to platform specific implementations.
    internal interface IAdListener
    {
        // AdLoaded()
        // This method is raised when an ad is done loading.
        void FireAdLoaded();

        // AdFailedToLoad(string)
        // This method is raised when an ad fails to load.
        void FireAdFailedToLoad(string message);

        // AdOpened()
        // This method is raised when the ad is opened.
        void FireAdOpened();

        // AdClosing()
        // This method is raised when the ad is closing.
        void FireAdClosing();

        // AdClosed()
        // This method is raised when the ad is closed.
        void FireAdClosed();

        // AdLeftApplication()
        // This method is raised when the user leaves the application.
        void FireAdLeftApplication();
    }
}
