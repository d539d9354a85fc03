using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to decouple the plugin from the underlying platform-specific
    // implementation while being able to track and responsd to events.
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Results only arrive through the two events above, so subscribe before calling LoadAd.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
