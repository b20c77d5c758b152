/*
 * Tests the game's links to outside services: coin purchases through Purchaser, the coin panel's
 * animation, and the leaderboard. It also covers the banner, interstitial and rewarded ads. Each
 * test builds the components, steps the host so their Start runs, and then checks currency, saved
 * data, object state or the lines in Host.Log. StoreAccount and RewardBasedVideoAd are set up
 * before the calls so that purchases and rewards are paid.
 */
using System.Linq;
using System.Reflection;
using CompleteProject;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests : Scene
{
    [Fact]
    public void TheStoreRefusesACoinPackUnpaid()
    {
        var stats = Stats();
        stats.Currency = 100;
        var purchaser = Add<Purchaser>("IAP");
        // One step lets the purchaser initialise; the log line confirms it before buying.
        Host.Step();
        Assert.Contains("OnInitialized: PASS", Host.Log);

        // Without StoreAccount.PayPurchases the purchase must fail and leave the 100 coins as they
        // are.
        purchaser.BuyConsumable_2500coins();

        Assert.Equal(100, stats.Currency);
        Assert.Contains(Host.Log, l => l.StartsWith("OnPurchaseFailed: FAIL. Product: '2500_coins'"));
    }

    [Fact]
    public void PaidCoinPacksAddTheirCoinsAndSave()
    {
        var stats = Stats();
        stats.Currency = 100;
        var purchaser = Add<Purchaser>("IAP");
        Host.Step();
        // Marks purchases as paid, so each buy below succeeds.
        StoreAccount.PayPurchases();

        // Coins add up in turn: 100 + 500 = 600, + 2500 = 3100, + 10000 = 13100.
        purchaser.BuyConsumable_500coins();
        Assert.Equal(600, stats.Currency);
        purchaser.BuyConsumable_2500coins();
        Assert.Equal(3100, stats.Currency);
        purchaser.BuyConsumable_10000coins();
        Assert.Equal(13100, stats.Currency);
        stats.Currency = 0;
        // Loading after clearing gives 13100 back, so each purchase was saved.
        stats.Load();
        Assert.Equal(13100, stats.Currency);
    }

    [Fact]
    public void TheCoinPanelHidesTheHangarControlsUntilItsHideAnimationEnds()
    {
        var panel = Add<IAPpanel>("IAP Panel");
        panel.gameObject.AddComponent<Animator>();
        // The four hangar controls that the panel hides while it is shown.
        GameObject[] controls = { panel.ShipsPanel = Make("Ships"), panel.iapButton = Make("IAP"), panel.playButton = Make("Play"), panel.BackBtn = Make("Back") };
        Host.Step();

        panel.Show();
        Assert.True(panel._MyAnimator.GetBool("Show"));
        Assert.All(controls, c => Assert.False(c.activeSelf));

        // Hiding starts the hide animation; the controls stay off for 0.5 s and are back by 0.62
        // s.
        panel.Hide();
        Host.Run(0.5f);
        Assert.All(controls, c => Assert.False(c.activeSelf));
        Host.Run(0.12f);
        Assert.All(controls, c => Assert.True(c.activeSelf));
    }

    [Fact]
    public void TheLeaderboardSignsInOnceAndKeepsTheBestScore()
    {
        var stats = Stats();
        stats.MaxScore = 7.6f;
        var board = Add<LeaderBoardManager>("LeaderBoard");
        Host.Step();
        // A second LeaderBoardManager must not sign in again; the log holds "succes" only once.
        Add<LeaderBoardManager>("LeaderBoard");
        Host.Step();
        Assert.True(Social.localUser.authenticated);
        Assert.Single(Host.Log, "succes");

        // The best score 7.6 is reported as 7, as the log line shows.
        board.OnAddScoreToLeaderBorad();
        board.OnShowLeaderBoard();
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_ark_defenders + ": 7", Host.Log);
    }

    [Fact]
    public void SignedOutNoScoreIsReported()
    {
        Stats().MaxScore = 9;
        // Activated but never signed in, so adding a score must report nothing.
        PlayGamesPlatform.Activate();
        Add<AddScoreOnGameOver>("MotherShip").OnAddScoreToLeaderBorad();

        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardManager.leaderboard);
        Assert.Contains("Leaderboard " + LeaderBoardManager.leaderboard + ": no score", Host.Log);
    }

    [Fact]
    public void TheBannerHidesDuringPlayAndOneAdObjectOutlivesSceneLoads()
    {
        var ads = Add<ShowAdd>("Ads");
        ShowAdd second = null;
        // A second ShowAdd is added in the next scene, as that scene would hold one.
        SceneManager.sceneLoaded += scene => second = Add<ShowAdd>("Ads");
        Host.Step();
        // bannerView is private, so it is read by reflection to check the banner itself.
        var bannerView = typeof(ShowAdd).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance);
        var banner = (BannerView)bannerView.GetValue(ads);
        Assert.True(banner.IsLoaded);
        // The banner loads at start but stays hidden in the starting scene.
        Assert.False(banner.IsShown);

        SceneManager.LoadScene("Menu");
        Host.Run(0.04f);
        // After loading Menu the first ads object is still alive, and the second one is destroyed
        // before making a banner of its own.
        Assert.True(ads);
        Assert.False(second);
        Assert.Null(bannerView.GetValue(second));
        // In Menu the banner shows; in Tutorial it is hidden again.
        Assert.True(banner.IsShown);

        SceneManager.LoadScene("Tutorial");
        Host.Run(0.04f);
        Assert.False(banner.IsShown);
    }

    [Fact]
    public void TheInterstitialShowsAfterEnoughDefeats()
    {
        var ads = Add<ShowAddGameOver>("Game Over Ads");
        // With a limit of 3, two defeats do not show the interstitial; the third does and resets
        // the count to 0.
        ads.MaxNumberOFTriers = 3;
        ShowAddGameOver.NumberOfTries = 2;
        Host.Step();
        Assert.False(ads.interstitialad.Shown);

        ShowAddGameOver.NumberOfTries++;
        Host.Step();
        Assert.True(ads.interstitialad.Shown);
        Assert.Equal(0, ShowAddGameOver.NumberOfTries);
    }

    /// <summary>
    /// Builds the game-over ads with a visible reward button and a hidden reward notification.
    /// </summary>
    static ShowAddGameOver GameOverAds()
    {
        var ads = Add<ShowAddGameOver>("Game Over Ads");
        ads.MaxNumberOFTriers = 3;
        ads.RewardBtn = Make("Reward Button");
        ads.RewardNotification = Make("Reward Notification", false);
        return ads;
    }

    [Fact]
    public void TheRewardedVideoPaysOnceSavesAndShowsTheNotification()
    {
        var stats = Stats();
        var ads = GameOverAds();
        // Sets the reward that the rewarded video for this ad unit id pays, here 50 coins.
        RewardBasedVideoAd.SetReward("YOUR_REWARDED_AD_UNIT_ID", new Reward { Type = "coins", Amount = 50 });
        Host.Step();

        // Two calls in a row still pay only once.
        ads.ShowAdd();
        ads.ShowAdd();
        Host.Step();

        // One payment of 50, the reward button is hidden and the notification shown; loading again
        // shows the coins were saved.
        Assert.Equal(50, stats.Currency);
        Assert.False(ads.RewardBtn.activeSelf);
        Assert.True(ads.RewardNotification.activeSelf);
        stats.Currency = 0;
        stats.Load();
        Assert.Equal(50, stats.Currency);
    }

    [Fact]
    public void AnEarlierGamesUnwatchedVideoIsNotPaidWithTheNextGamesVideo()
    {
        var stats = Stats();
        RewardBasedVideoAd.SetReward("YOUR_REWARDED_AD_UNIT_ID", new Reward { Type = "coins", Amount = 75 });
        GameOverAds();
        ShowAddGameOver next = null;
        // The next scene gets fresh stats and ads, standing for a new game after Main loads.
        SceneManager.sceneLoaded += scene => { stats = Stats(); next = GameOverAds(); };
        Host.Step();

        SceneManager.LoadScene("Main");
        Host.Run(0.04f);
        // Only this video's 75 coins are paid, not 150, so the first game's unwatched video is not
        // paid here.
        next.ShowAdd();

        Assert.Equal(75, stats.Currency);
        stats.Currency = 0;
        stats.Load();
        Assert.Equal(75, stats.Currency);
    }
}
