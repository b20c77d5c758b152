/*
 * Handles Google Mobile Ads around game over. Start loads an interstitial and a rewarded video,
 * and Update shows the interstitial when the static NumberOfTries reaches MaxNumberOFTriers.
 * ShowAdd plays the rewarded video if it is loaded. The reward handler credits Currency and saves,
 * then raises EnablePanel so that the next Update shows the notification. The handlers unsubscribe
 * after a reward or a close, and again in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class ShowAddGameOver : MonoBehaviour
{
    /// <summary>
    /// Static so the count survives scene reloads; MotherShipController increments it on each
    /// defeat.
    /// </summary>
    public static int NumberOfTries;

    public int MaxNumberOFTriers;

    private RewardBasedVideoAd videoAdd;

    public GameObject RewardBtn;

    public bool RewardPlayer;

    public InterstitialAd interstitialad;

    public bool AdShown;
    public GameObject RewardNotification;
    public bool EnablePanel;
    // Start is called before the first frame update
    void Start()
    {
        videoAdd = null;
        RewardPlayer = false;
      RequestRewardedVideo();

        RequestInterstitial();
    }

    // Update is called once per frame
    void Update()
    {
        if (NumberOfTries >= MaxNumberOFTriers)
        {
           ShowInterstitial();
            // The count resets even when no interstitial was loaded, so that showing is skipped
            // until the count reaches the limit again.
            NumberOfTries = 0;
 
        }

        if(EnablePanel)
        {
            ShowNotificationPanel();
            EnablePanel = false;
        }
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitialad = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitialad.LoadAd(request);
    }

    private void RequestRewardedVideo()
    {
        // RewardBasedVideoAd.Instance is a shared singleton, so handlers attached here must be
        // removed or they would stay attached after this object is gone.
        videoAdd = RewardBasedVideoAd.Instance;

        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";


        AdRequest request = new AdRequest.Builder().Build();

        videoAdd.LoadAd(request, adUnitId);

        videoAdd.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        videoAdd.OnAdClosed += this.HandleRewardBasedVideoClosed;


    }

    public void ShowAdd()
    {
        if(videoAdd.IsLoaded())
        {
            videoAdd.Show();
            RewardBtn.SetActive(false);
        }
    }

    public void ShowNotificationPanel()
    {
        RewardNotification.gameObject.SetActive(true);
    }

    public void ShowInterstitial()
    {
        if (interstitialad.IsLoaded())
        {
            interstitialad.Show();
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
        // Guards against paying twice within this object's lifetime.
        if(RewardPlayer == false)
        {
            // The amount is truncated, so a reward of 2.9 adds 2.
            PlayerStats._Instance.Currency += (int)amount;
            PlayerStats._Instance.save();
            RewardPlayer = true;
            // The panel is shown through a flag that Update reads, rather than directly from the
            // ad callback.
            EnablePanel = true;
            // Unsubscribes both handlers after the first payout.
            videoAdd.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
            videoAdd.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        }
    }


    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        // Detaching on close means that a later video shown in this scene pays nothing.
        videoAdd.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        videoAdd.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        RewardBtn.SetActive(false);
    }

    /// <summary>
    /// Removing a handler that is already detached has no effect on a C# event, so repeating the
    /// unsubscribe is harmless.
    /// </summary>
    void OnDestroy()
    {
        videoAdd.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        videoAdd.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        interstitialad.Destroy();
    }

}
