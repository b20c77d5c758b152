using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowAdd : MonoBehaviour
{
    private BannerView bannerView;

    public static ShowAdd Instance;

    /// <summary>
    /// Keeps one instance across scene loads. A later duplicate destroys its whole GameObject.
    /// </summary>
    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else if(Instance != this)
        {
            Destroy(gameObject);
            // Destroy waits for the end of the frame; disabled, this duplicate requests no banner
            // in Start.
            enabled = false;
        }
    }
    public void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        RequestBanner();
    }

    void Update()
    {
        // The banner is hidden in the "Main" and "Tutorial" scenes and shown in every other scene.
        if ((SceneManager.GetActiveScene().name == "Main") || (SceneManager.GetActiveScene().name == "Tutorial"))
        {
            bannerView.Hide();
        }
        else
        {
            bannerView.Show();
        }
    }
    /// <summary>
    /// Replaces bannerView with a new bottom banner and starts loading it.
    /// </summary>
    public void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }
}
