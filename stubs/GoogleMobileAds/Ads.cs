// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad network is reached. Ads load at once and
// keep whether they are loaded and shown; a rewarded video pays the reward its ad unit is set to give.
// Compiled with the game, beside the plugin's own enums in src/GoogleMobileAds/Api.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }
        public void LoadAd(AdRequest request) => IsLoaded = true;
        public void Show() => IsShown = true;
        public void Hide() => IsShown = false;
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public bool Shown { get; private set; }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown = true;
        }
        public void Destroy() => loaded = false;
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        static Dictionary<string, Reward> unitRewards;
        string adUnitId;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        // The host's part: the reward an ad unit is set to give in the ad network's console.
        public static void SetReward(string adUnitId, Reward reward) =>
            (unitRewards ?? (unitRewards = new Dictionary<string, Reward>()))[adUnitId] = reward;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (unitRewards != null && unitRewards.TryGetValue(adUnitId, out var reward)) OnAdRewarded?.Invoke(this, reward);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
