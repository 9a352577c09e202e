/*
 * Drives MoPub banner, interstitial and rewarded-video ads on Android, using one ad unit of each
 * kind. Start initializes the SDK, creates the banner and requests the first interstitial and
 * video. Load callbacks set getInterstitial or getVideo, and ShowInterstitial and ShowVideo act
 * only while their flag is set, clearing it before showing. Failure, dismissal, expiry and close
 * callbacks request a fresh ad, and a granted reward becomes a game event chosen by
 * MediumManager.WhitchAds.
 */
using System.Runtime.InteropServices;
using UnityEngine;


public class MopubAdManager : MonoBehaviour
{

    #region Static Properties

    /// <summary>
    /// Assigned in Awake, so the most recent instance to wake replaces any earlier one. It is null
    /// before any Awake has run.
    /// </summary>
    static private MopubAdManager instance;
    static public MopubAdManager Instance { get { return instance; } }

    #endregion

    #region Public Properties

    #endregion

    #region Inspector Properites

    private string[] _bannerAdUnits = new string[] { "YOUR_BANNER_AD_UNIT_ID" };
    private string[] _interstitialAdUnits = new string[] { "YOUR_INTERSTITIAL_AD_UNIT_ID" };
    private string[] _rewardedRichMediaAdUnits = new string[] { "YOUR_REWARDED_VIDEO_AD_UNIT_ID" };

    #endregion
    #region Private Properties
    #endregion

    #region Private Members/Accessors

    bool getInterstitial;
    bool getVideo;
    #endregion

    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Runs after OnEnable, so every MoPub handler is already subscribed before the first request
    /// goes out.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(this);
        InitializeVideo();

        // Initialize the MoPub interstitial plugin.
        MoPubAndroid.InitializeSdk(_interstitialAdUnits[0]);
        MoPubAndroid.LoadInterstitialPluginsForAdUnits(_interstitialAdUnits);//加载插屏广告单元
        MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(_rewardedRichMediaAdUnits);
        CreateBanner();
        CreateInterstitial();
        RequestVideo();
    }

    /// <summary>
    /// Connects the callbacks that drive the ready flags and the reload cycle. Without them,
    /// getInterstitial and getVideo would never become true.
    /// </summary>
    void OnEnable()
    {
        // Listen to all impression-related events.
        MoPubManager.OnSdkInitializedEvent += OnSdkInitializedEvent;
        MoPubManager.OnConsentStatusChangedEvent += OnConsentStatusChangedEvent;
        MoPubManager.OnConsentDialogLoadedEvent += OnConsentDialogLoadedEvent;
        MoPubManager.OnConsentDialogFailedEvent += OnConsentDialogFailedEvent;
        MoPubManager.OnConsentDialogShownEvent += OnConsentDialogShownEvent;
        MoPubManager.OnAdLoadedEvent += OnAdLoadedEvent;
        MoPubManager.OnAdFailedEvent += OnAdFailedEvent;
        MoPubManager.OnInterstitialLoadedEvent += OnInterstitialLoadedEvent;
        MoPubManager.OnInterstitialFailedEvent += OnInterstitialFailedEvent;
        MoPubManager.OnInterstitialDismissedEvent += OnInterstitialDismissedEvent;
        MoPubManager.OnInterstitialExpiredEvent += OnInterstitialExpiredEvent;
        MoPubManager.OnInterstitialClickedEvent += onInterstitialClickedEvent;
        MoPubManager.OnRewardedVideoLoadedEvent += OnRewardedVideoLoadedEvent;
        MoPubManager.OnRewardedVideoFailedEvent += OnRewardedVideoFailedEvent;
        MoPubManager.OnRewardedVideoFailedToPlayEvent += OnRewardedVideoFailedToPlayEvent;
        MoPubManager.OnRewardedVideoClosedEvent += OnRewardedVideoClosedEvent;
        MoPubManager.OnRewardedVideoReceivedRewardEvent += OnRewardedVideoReceivedRewardEvent;
    }


    #region Banner Methods

    private void CreateBanner()
    {
        // Request a banner ad.
        MoPubAndroid.CreateBanner(_bannerAdUnits[0], MoPubBase.AdPosition.BottomCenter);
    }
    /// <summary>
    /// ShowBanner and HideBanner toggle the visibility of the banner made by CreateBanner, passing
    /// true or false for the same unit.
    /// </summary>
    public void ShowBanner()
    {
        MoPubAndroid.ShowBanner(_bannerAdUnits[0], true);
    }
    public void HideBanner()
    {
        MoPubAndroid.ShowBanner(_bannerAdUnits[0], false);
    }
    public void DestoryBanner()
    {
        MoPubAndroid.DestroyBanner(_bannerAdUnits[0]);
    }
    #endregion

    #region Interstitial Methods

    private void CreateInterstitial()
    {
        MoPubAndroid.RequestInterstitialAd(_interstitialAdUnits[0], "", "");
    }

    /// <summary>
    /// Does nothing if no interstitial has loaded. Otherwise it logs one server event before
    /// showing: LogFirstIntersEvent while MediumManager.NeedShowAd is true, and
    /// LogLevel1IntersEvent once when NeedShowAd is false and FirstInter is unset, which it then
    /// sets. Every later interstitial is logged as LogIntersEvent.
    /// </summary>
    public void ShowInterstitial()
    {
        // Show an interstitial ad. The load callback will have been fired before this happens.
        if (getInterstitial)
        {
            // Cleared before showing, so a second call cannot show the same ad. The flag returns
            // only when the next load callback fires.
            getInterstitial = false;
            if (MediumManager.Instance.NeedShowAd)
            {
                LogServerManager.Instance.LogFirstIntersEvent();
            }
            else if (!MediumManager.Instance.FirstInter)
            {
                LogServerManager.Instance.LogLevel1IntersEvent();
                MediumManager.Instance.FirstInter = true;
            }
            else
            {
                LogServerManager.Instance.LogIntersEvent();
            }
            MoPubAndroid.ShowInterstitialAd(_interstitialAdUnits[0]);
        }
    }
    #endregion

    #region Rewarded Video Methods
    private void InitializeVideo()
    {
        MoPubAndroid.InitializeSdk(_rewardedRichMediaAdUnits[0]);
    }

    private void RequestVideo()
    {
        MoPubAndroid.RequestRewardedVideo(_rewardedRichMediaAdUnits[0], null, null, null, 99999, 99999, null);
    }
    /// <summary>
    /// Like ShowInterstitial, this is a no-op until a video has loaded, and the flag is cleared
    /// before showing.
    /// </summary>
    public void ShowVideo()
    {
        if (getVideo)
        {
            getVideo = false;
            MoPubAndroid.ShowRewardedVideo(_rewardedRichMediaAdUnits[0], null);
        }

    }


    #endregion


    #region SDK Init Callback

    void OnSdkInitializedEvent(string adUnitId)
    {
    }
    #endregion

    #region Consent Callbacks

    void OnConsentStatusChangedEvent(MoPubBase.Consent.Status oldStatus, MoPubBase.Consent.Status newStatus, bool canCollectPersonalInfo)
    {
    }

    void OnConsentDialogLoadedEvent()
    {
    }

    void OnConsentDialogFailedEvent(string err)
    {
    }

    void OnConsentDialogShownEvent()
    {

    }
    #endregion

    #region Banner Callbacks

    void OnAdLoadedEvent(string adUnitId, float height)
    {
        Debug.LogError("banner load success");
    }

    /// <summary>
    /// Re-creates the banner, so loading is tried again after every failure.
    /// </summary>
    void OnAdFailedEvent(string adUnitId, string error)
    {
        Debug.LogError("banner load fail");
        CreateBanner();
    }


    #endregion

    #region Interstitial Callbacks

    void OnInterstitialLoadedEvent(string adUnitId)
    {
        getInterstitial = true;
        Debug.LogError("interstitial load success");
    }

    void OnInterstitialFailedEvent(string adUnitId, string error)
    {

        Debug.LogError("interstitial load fail");
        // Try again.
        CreateInterstitial();
    }

    /// <summary>
    /// Requests the next interstitial once the shown one closes. getInterstitial was already
    /// cleared in ShowInterstitial, and the next load callback sets it again.
    /// </summary>
    void OnInterstitialDismissedEvent(string adUnitId)
    {
        Debug.LogError("插凭驳回");
        CreateInterstitial();
    }
    /// <summary>
    /// Clears the ready flag so ShowInterstitial skips the expired ad until a replacement loads.
    /// </summary>
    private void OnInterstitialExpiredEvent(string adUnitId)
    {
        Debug.LogError("插屏到期");
        getInterstitial = false;
        CreateInterstitial();
    }
    private void onInterstitialClickedEvent(string adUnitId)
    {
        Debug.LogError("插屏点击");

    }
    #endregion
    #region Rewards Callback
    private void OnRewardedVideoLoadedEvent(string adUnitId)
    {
        Debug.LogError("video load success");
        getVideo = true;
    }


    /// <summary>
    /// Load failure, play failure and close each request a new video, and getVideo stays false
    /// until OnRewardedVideoLoadedEvent fires.
    /// </summary>
    private void OnRewardedVideoFailedEvent(string adUnitId, string error)
    {
        RequestVideo();
    }

    private void OnRewardedVideoFailedToPlayEvent(string adUnitId, string error)
    {
        RequestVideo();
    }

    private void OnRewardedVideoClosedEvent(string adUnitId)
    {
        RequestVideo();
    }

    /// <summary>
    /// Picks the broadcast from MediumManager.WhitchAds: 1 sends CallBackRevive with false, 2 sends
    /// BalanceDoubleReward, 3 sends HPSkill, and any other value broadcasts nothing. WhitchAds has
    /// to be set before ShowVideo, because it is read only when the reward arrives.
    /// </summary>
    private void OnRewardedVideoReceivedRewardEvent(string adUnitId, string label, float amount)
    {
        Debug.LogError("视频奖励");
        if (MediumManager.Instance.WhitchAds == 1)
        {
            EventCenter.Broadcast(EventTypeEnum.CallBackRevive, false);
            return;
        }
        else if (MediumManager.Instance.WhitchAds == 2)
        {
            EventCenter.Broadcast(EventTypeEnum.BalanceDoubleReward);
            return;
        }
        else if (MediumManager.Instance.WhitchAds == 3)
        {
            EventCenter.Broadcast(EventTypeEnum.HPSkill);
            return;
        }
    }
    #endregion
}
