using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This class defines the client interface that provides information about events in a 
    /// AdLoader object.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Platform side of an ad loader. The outcome of LoadAd is reported through these events,
        /// not returned.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
