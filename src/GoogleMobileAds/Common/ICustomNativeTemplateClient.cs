using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This class defines the client interface that provides information about events in a 
    /// custom native template ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Asset values are looked up by key, and GetAvailableAssetNames lists the keys.
        /// RecordImpression and PerformClick report display and clicks to the ad service.
        /// </summary>
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
