// Stand-in for the MoPub Unity SDK (MoPubBase, MoPubAndroid, MoPubManager): an ad network that always fills and answers at once.
using System;
using UnityEngine;

public class MoPubBase
{
    public enum AdPosition
    {
        BottomCenter,
    }

    public class Consent
    {
        public enum Status
        {
        }
    }
}

public class MoPubAndroid : MoPubBase
{
    public static void InitializeSdk(string anyAdUnitId)
    {
        MoPubManager.OnSdkInitializedEvent?.Invoke(anyAdUnitId);
    }

    /// <summary>
    /// The body is empty here, unlike the real SDK, which loads the mediation plugins for these ad
    /// units.
    /// </summary>
    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds)
    {
    }

    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds)
    {
    }

    #region Banner
    public static void CreateBanner(string adUnitId, AdPosition position)
    {
        // The banner height is always 50 here, whereas the real SDK passes the height of the
        // banner it loaded.
        MoPubManager.OnAdLoadedEvent?.Invoke(adUnitId, 50);
    }

    public static void ShowBanner(string adUnitId, bool shouldShow)
    {
        Debug.Log((shouldShow ? "banner shown " : "banner hidden ") + adUnitId);
    }

    public static void DestroyBanner(string adUnitId)
    {
        Debug.Log("banner destroyed " + adUnitId);
    }
    #endregion

    #region Interstitial
    public static void RequestInterstitialAd(string adUnitId, string keywords, string userDataKeywords)
    {
        MoPubManager.OnInterstitialLoadedEvent?.Invoke(adUnitId);
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        Debug.Log("interstitial shown " + adUnitId);
        MoPubManager.OnInterstitialDismissedEvent?.Invoke(adUnitId);
    }
    #endregion

    #region Rewarded Video
    public static void RequestRewardedVideo(string adUnitId, object mediationSettings, string keywords, string userDataKeywords,
        double latitude, double longitude, string customerId)
    {
        MoPubManager.OnRewardedVideoLoadedEvent?.Invoke(adUnitId);
    }

    public static void ShowRewardedVideo(string adUnitId, string customData)
    {
        Debug.Log("rewarded video shown " + adUnitId);
        // Every show grants a reward here, with an empty label and amount 1, before the close
        // event. The real SDK grants a reward only when the user earns it.
        MoPubManager.OnRewardedVideoReceivedRewardEvent?.Invoke(adUnitId, "", 1);
        MoPubManager.OnRewardedVideoClosedEvent?.Invoke(adUnitId);
    }
    #endregion
}

/// <summary>The SDK's callbacks (plain delegates, so that MoPubAndroid can raise them).</summary>
public class MoPubManager
{
    public static Action<string> OnSdkInitializedEvent;
    public static Action<MoPubBase.Consent.Status, MoPubBase.Consent.Status, bool> OnConsentStatusChangedEvent;
    public static Action OnConsentDialogLoadedEvent;
    public static Action<string> OnConsentDialogFailedEvent;
    public static Action OnConsentDialogShownEvent;
    public static Action<string, float> OnAdLoadedEvent;
    public static Action<string, string> OnAdFailedEvent;
    public static Action<string> OnInterstitialLoadedEvent;
    public static Action<string, string> OnInterstitialFailedEvent;
    public static Action<string> OnInterstitialDismissedEvent;
    public static Action<string> OnInterstitialExpiredEvent;
    public static Action<string> OnInterstitialClickedEvent;
    public static Action<string> OnRewardedVideoLoadedEvent;
    public static Action<string, string> OnRewardedVideoFailedEvent;
    public static Action<string, string> OnRewardedVideoFailedToPlayEvent;
    public static Action<string> OnRewardedVideoClosedEvent;
    public static Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
}
