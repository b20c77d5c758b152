namespace GoogleMobileAds.Common
{
    // This class defines the client interface that interfaces with the native Google Mobile Ads SDKs.
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK using the specified publisher ID.
        void Initialize(string appId);

        // Sets the application's volume to the desired value.
        void SetApplicationVolume(float volume);

        // Sets the application's muted state.
        void SetApplicationMuted(bool muted);

        // Sets an iOS app's setting to pause on backgrounding. This will be a no-op on Android.
        void SetiOSAppPauseOnBackground(bool pause);

    }
}
