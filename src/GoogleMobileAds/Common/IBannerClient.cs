using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to provide callbacks to ownership classes for the banner ads.
    internal interface IBannerClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;
        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        // Raised when an ad is opened.
        event EventHandler<EventArgs> OnAdOpening;
        // Raised when an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;
        // Raised when the ad is about to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view and adds it to the view heirarchy. This sets its size and position
        // as well, both of which are expressed denoted below.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Removes the ad from the screen and destroys it, cleaning up the underlying native
        // ad object.
        void DestroyBannerView();
    }
}
