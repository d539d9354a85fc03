using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface is required to decouple the plugin from the underlying platform-specific
    // implementation while being able to track and responsd to events.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(String assetName);
        void RecordImpression();
    }
}
