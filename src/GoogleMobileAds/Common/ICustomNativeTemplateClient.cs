using System;
using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to provide methods for the custom native template object
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template ID.
        String GetTemplateId();

        // Returns the value corresponding to the image asset with key.
        byte[] GetImageByteArray(String key);

        // Returns the names of all image and string assets.
        List<String> GetAvailableAssetNames();

        // Returns the string value corresponding to the string asset with key.
        String GetText(String key);

        // Simulates a click on the custom native template ad's image or text asset.
        void PerformClick(String assetName);

        // Records an impression of the ad and tracks it as having been viewed.
        void RecordImpression();
    }
}
