/*
 * Creates one MopubAdManager per test class through an xUnit class fixture, keeping what its
 * start-up logged. Then checks banner calls, interstitial event posts, re-requests after expiry or
 * play failure, and rewarded-video broadcasts through EventCenter.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static TestHelp;

public class AdsStarted
{
    public MopubAdManager Ads;
    public string StartLog;

    public AdsStarted()
    {
        // StartLog holds everything written while the stub's AddComponent ran Awake, OnEnable and
        // Start.
        StartLog = Capture(() => Ads = new GameObject("MopubAdManager").AddComponent<MopubAdManager>());
    }
}

public class MopubAdManagerTests : IClassFixture<AdsStarted>
{
    private readonly AdsStarted started;
    private readonly MediumManager medium = MediumManager.Instance;

    public MopubAdManagerTests(AdsStarted started)
    {
        this.started = started;
    }

    [Fact]
    public void StartLoadsEveryAd()
    {
        Assert.Contains("banner load success", started.StartLog);
        Assert.Contains("interstitial load success", started.StartLog);
        Assert.Contains("video load success", started.StartLog);
    }

    [Fact]
    public void BannerCallsReachTheBanner()
    {
        string log = Capture(() =>
        {
            started.Ads.ShowBanner();
            started.Ads.HideBanner();
            started.Ads.DestoryBanner();
        });
        Assert.Contains("banner shown", log);
        Assert.Contains("banner hidden", log);
        Assert.Contains("banner destroyed", log);
    }

    [Fact]
    public void InterstitialsAreLoggedAndReloaded()
    {
        using TestLogServer server = new TestLogServer();
        LogServerManager.Instance.url = server.Url;
        medium.NeedShowAd = true;
        // Each show must post one event, taken in order: first with NeedShowAd true, second with
        // NeedShowAd and FirstInter false (which the call sets true), third with FirstInter
        // already true.
        started.Ads.ShowInterstitial();
        medium.NeedShowAd = false;
        medium.FirstInter = false;
        started.Ads.ShowInterstitial();
        Assert.True(medium.FirstInter);
        started.Ads.ShowInterstitial();
        // Restores the flag, since MediumManager is one instance shared across test classes.
        medium.NeedShowAd = true;
        Assert.Equal(new[] { "首次插屏", "第一关插屏", "插屏播放" }, server.Bodies.Select(body => (string)JObject.Parse(body)["event"]["name"]));
    }

    [Fact]
    public void ExpiredOrUnplayedAdsAreRequestedAgain()
    {
        // Raises the stub's delegates as the SDK would. They are non-null only because the
        // fixture's manager subscribed to them.
        Assert.Contains("interstitial load success", Capture(() => MoPubManager.OnInterstitialExpiredEvent("unit")));
        Assert.Contains("video load success", Capture(() => MoPubManager.OnRewardedVideoFailedToPlayEvent("unit", "error")));
    }

    [Fact]
    public void VideoRewardsAreBroadcast()
    {
        medium.WhitchAds = 3;
        started.Ads.ShowVideo();// 没有监听时什么也不发生
        List<string> heard = new List<string>();
        EventCenter.AddListener<bool>(EventTypeEnum.CallBackRevive, revive => heard.Add("revive " + revive));
        EventCenter.AddListener(EventTypeEnum.BalanceDoubleReward, () => heard.Add("double"));
        EventCenter.AddListener(EventTypeEnum.HPSkill, () => heard.Add("hp"));
        for (int ads = 1; ads <= 4; ads++)
        {
            medium.WhitchAds = ads;
            started.Ads.ShowVideo();
        }
        // Four shows must yield exactly these three entries in this order, so one WhitchAds value
        // reaches none of these listeners. These listeners stay in EventCenter's static table
        // after the test.
        Assert.Equal(new[] { "revive False", "double", "hp" }, heard);
    }
}
