namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This class defines the native ad types requested from Google mobile ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad with the specified assets, which renders with Google mobile ads provided 
        /// template.
        /// </summary>
        CustomTemplate,
    }
}
