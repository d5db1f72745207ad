using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to provide callbacks to ownership classes for the ad loader.
    internal interface IAdLoaderClient
    {
        // Raised when an ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a custom native template ad loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
