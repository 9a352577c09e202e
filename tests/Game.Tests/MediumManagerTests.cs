/*
 * Exercises the shared MediumManager.Instance: its state after creation, a repeat Awake and pause
 * messages sent by reflection, Facebook event log lines, particle cloning, the level reset, and
 * PlayerDataManager.GetPlayerInfo failing on an empty player slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestHelp;

public class MediumManagerTests
{
    private readonly MediumManager medium = MediumManager.Instance;

    [Fact]
    public void StartLoadsDataPadsTheSaveAndFillsCosts()
    {
        PlayerData player = medium.save.PlayerInfo;
        Assert.NotNull(medium.LevelData);
        Assert.Equal("S", medium.S.name);
        Assert.Equal("S空", medium.SNull.name);
        Assert.Equal(100, player.MissionSNumList.Count);
        Assert.Equal(11, player.SkillLevelList.Count);
        Assert.Equal(new[] { 7, 9 }, player.SkillPool);
        Assert.Equal(6, player.WeaponLevelList.Count);
        Assert.False(player.FirstEnterGame);
        Assert.NotNull(player.LastDailyGainTime);
        Assert.Equal(321, medium.PistolNeed[9]);
        Assert.Equal(5512, medium.SkillNeed[19]);
        // GrenadeNeed must already be ascending, since sorting it has to leave it unchanged.
        Assert.Equal(medium.GrenadeNeed.OrderBy(n => n), medium.GrenadeNeed);

        // 老玩家再次启动：缺失的时间被重置，列表不再补充，SDK 初始化
        player.LastGainTime = null;
        // Clearing LastGainTime and sending Awake again acts as a second launch. The log must show
        // the reset and SDK start-up, while MissionSNumList stays at 100 entries instead of being
        // padded twice.
        string log = Capture(() => Send(medium, "Awake"));
        Assert.Contains("这里给你重置时间了哦", log);
        Assert.Contains("AppsFlyer.init", log);
        Assert.Contains("FB.ActivateApp", log);
        Assert.NotNull(player.LastGainTime);
        Assert.Equal(100, player.MissionSNumList.Count);
    }

    [Fact]
    public void ResumeActivatesFacebook()
    {
        Assert.Contains("FB.ActivateApp", Capture(() => Send(medium, "OnApplicationPause", false)));
        // Pausing (true) must write nothing at all.
        Assert.Equal("", Capture(() => Send(medium, "OnApplicationPause", true)));
    }

    [Fact]
    public void AnalyticsSendEventNames()
    {
        string log = Capture(() =>
        {
            medium.logLevel(3);
            medium.LogCoinsRevive();
        });
        // The FB stub builds this line as the name, a space, a null valueToSum printed as nothing,
        // and a space, which gives the double space. Each dictionary pair prints as [key, value].
        Assert.Contains("FB.LogAppEvent Level3  [LevelPass, Level 3]", log);
        Assert.Contains("FB.LogAppEvent ReviveCoins  [coinsRevive, ReviveCoins]", log);
    }

    [Fact]
    public void CloneParticlePlacesACopy()
    {
        ParticleSystem origin = new GameObject("origin").AddComponent<ParticleSystem>();
        Transform parent = new GameObject("parent").transform;
        ParticleSystem clone = medium.CloneParticle(origin, parent, new Vector3(1, 2, 3), new Vector3(2, 2, 2), new Vector3(0, 90, 0));
        Assert.Same(parent, clone.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), clone.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), clone.transform.localScale);
        Assert.Equal(new Vector3(0, 90, 0), clone.transform.localEulerAngles);
        // The origin must keep a null parent and a zero position, showing the placement went to
        // the clone's separate Transform.
        Assert.Null(origin.transform.parent);
        Assert.Equal(new Vector3(0, 0, 0), origin.transform.localPosition);
    }

    [Fact]
    public void RecoverAwardResetsTheLevel()
    {
        medium.shotDieCount = medium.headCount = medium.shotAwared = medium.ZombieMoney = medium.DoubleMoney = 5;
        medium.IAmWinner = true;
        medium.RecoverAward();
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { medium.shotDieCount, medium.headCount, medium.shotAwared, medium.ZombieMoney, medium.DoubleMoney });
        Assert.False(medium.IAmWinner);
    }

    [Fact]
    public void GetPlayerInfoReturnsTheSavedPlayer()
    {
        Assert.Same(medium.save.PlayerInfo, PlayerDataManager.GetPlayerInfo());
        // Emptying slot 0 makes GetPlayerInfo log its error and return null. The finally puts the
        // saved player back because m_playerData is static and other tests read it.
        MyGame.m_playerData[0] = null;
        try
        {
            Assert.Contains("人物数据获取出错", Capture(() => Assert.Null(PlayerDataManager.GetPlayerInfo())));
        }
        finally
        {
            MyGame.m_playerData[0] = medium.save.PlayerInfo;
        }
    }
}
