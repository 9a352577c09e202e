/*
 * Holds game-wide state that survives scene loads: level data, per-level counters, UI sprites, the
 * save object and upgrade cost tables. Awake loads the save, pads its lists to fixed lengths and
 * stamps missing reward times. It then builds the cost tables through GetNeed and initializes the
 * AppsFlyer and Facebook SDKs. Other code reads and writes its public fields directly;
 * LogServerManager uses LastEnterTime to time levels, and MopubAdManager reads WhitchAds and the
 * interstitial flags. The Log methods forward named events to the Facebook SDK.
 */
using Class;
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MediumManager : MonoSingleton<MediumManager>
{

    private void Awake()
    {
        LevelData = Help.GetWaveDataJsonToObject();//获取波段数据
        Application.targetFrameRate = 60;//限帧
        DontDestroyOnLoad(this);
        S = Resources.Load<Sprite>("Texture2D/S");
        SNull = Resources.Load<Sprite>("Texture2D/S空");
        save = SaveManangr.Get;

        //补充列表完整性
        if (save.PlayerInfo.MissionSNumList.Count < 100)
        {
            // Padding only appends zeros and never trims. Older saves with shorter lists keep
            // their values and gain entries up to 100, and a list already at or above that length
            // is left alone.
            for (int i = save.PlayerInfo.MissionSNumList.Count; i < 100; i++)
            {
                save.PlayerInfo.MissionSNumList.Add(0);
            }
        }

        if (save.PlayerInfo.SkillLevelList.Count < 11)
        {
            for (int i = save.PlayerInfo.SkillLevelList.Count; i < 11; i++)
            {
                save.PlayerInfo.SkillLevelList.Add(0);
            }
        }

        // An empty pool starts as [7, 9], and a pool with one entry gains only 9 at index 1.
        if (save.PlayerInfo.SkillPool.Count < 2)//技能池
        {
            for (int i = save.PlayerInfo.SkillPool.Count; i < 2; i++)
            {
                if (i == 0) { save.PlayerInfo.SkillPool.Add(7); }
                else if (i == 1) { save.PlayerInfo.SkillPool.Add(9); }
                else { save.PlayerInfo.SkillPool.Add(0); }
            }
        }

        if (save.PlayerInfo.WeaponLevelList.Count < 6)
        {
            for (int i = save.PlayerInfo.WeaponLevelList.Count; i < 6; i++)
            {
                save.PlayerInfo.WeaponLevelList.Add(0);//武器升级
            }
        }

        // The first launch stamps both reward times with the current time, and later launches only
        // fill a time that is still null. The times are stored as DateTime.ToString() text, so
        // reading them back has to accept the current culture's default format.
        if (save.PlayerInfo.FirstEnterGame)
        {
            save.PlayerInfo.LastGainTime = System.DateTime.Now.ToString();//第一次生成
            save.PlayerInfo.LastDailyGainTime = System.DateTime.Now.ToString();//第一次生成
            save.PlayerInfo.FirstEnterGame = false;
        }
        else
        {
            if (save.PlayerInfo.LastGainTime == null)
            {
                save.PlayerInfo.LastGainTime = System.DateTime.Now.ToString();//第一次生成
                Debug.LogError("这里给你重置时间了哦");
            }
            if (save.PlayerInfo.LastDailyGainTime == null)
            {
                save.PlayerInfo.LastDailyGainTime = System.DateTime.Now.ToString();//第一次生成
            }
        }
        // The cost tables are rebuilt on every Awake from these totals rather than stored in the
        // save. A divisor of 7.8 selects a 14% step, and any other divisor selects 10%.
        GetNeed(50000, SkillNeed, 7.8f);
        GetNeed(2000, PistolNeed, 5.6f);
        GetNeed(4000, RifleNeed, 5.6f);
        GetNeed(6000, GunShotNeed, 5.6f);
        GetNeed(7000, SubMachineNeed, 5.6f);
        GetNeed(12000, SniperNeed, 5.6f);
        GetNeed(18000, MachineNeed, 5.6f);
        GetNeed(30000, GrenadeNeed, 7.8f);
        InitSDK();
    }

    #region 初始化FaceBook

    /// <summary>
    /// Registers AppsFlyer, then activates the Facebook SDK. If the SDK is not yet initialized, it
    /// initializes it first, so ActivateApp runs only after FB.Init completes.
    /// </summary>
    private void InitSDK()
    {      
       
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            //  Initialize the Facebook SDK
            FB.Init(() =>//初始化
            {
                FB.ActivateApp();
            });//初始化
        }
    }

    /// <summary>
    /// pauseStatus false means the app has returned to the foreground, where the Facebook app
    /// activation is sent again.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            // Check the pauseStatus to see if we are in the foreground
            // or background  前后台检测
            if (FB.IsInitialized)
            {
                FB.ActivateApp();//应用开启
            }
            else
            {
                //  Initialize the Facebook SDK
                FB.Init(() =>//初始化
                {
                    FB.ActivateApp();
                });//初始化
            }
        }
    }
    #endregion

    #region 枪械 技能升值
    public int SelectWave;
    public int shotDieCount;
    public int headCount;
    public int ZombieMoney;
    public int DoubleMoney;
    public int shotAwared;
    public float FinalHp;
    public bool isSetting;
    public Sprite AvatarSprite;
    public ParticleSystem ClickParticle;
    public string TipsString;
    public Sprite S;
    public Sprite SNull;
    public Dictionary<int, GameObject> SkillDic = new Dictionary<int, GameObject>();//存储当前技能
    public Sprite[] SkillSprite = new Sprite[2];
    public SaveManangr save;
    public int SkillFill;//充能提醒
    /// <summary>
    /// Read by MopubAdManager when a rewarded video pays out to choose which event to broadcast.
    /// </summary>
    public int WhitchAds;//技能充能提醒
    public bool IsDoubleMoney;
    public bool IAmWinner;
    public bool FailedTips;
    public int[] SkillNeed = new int[20];
    public int[] PistolNeed = new int[10];
    public int[] RifleNeed = new int[10];
    public int[] GunShotNeed = new int[10];
    public int[] SubMachineNeed = new int[10];
    public int[] SniperNeed = new int[10];
    public int[] MachineNeed = new int[10];
    public int[] GrenadeNeed = new int[20];
    public int[] MoneyPool = new int[] { 7000, 20000, 100000, 240000 };
    /// <summary>
    /// Written by LogServerManager.LogEnterLevel and read by its PostLevel to compute the level
    /// duration in seconds.
    /// </summary>
    public DateTime LastEnterTime;//目的是为了进入上一场战斗减去退出的时间加上记录

    public Class.LevelData LevelData;


    public Dictionary<SkillType, int> GrenadeDic = new Dictionary<SkillType, int>();

    /// <summary>
    /// Fills need from its last index down. The starting cost is total / chu truncated, and each
    /// step cuts it by 14% (chu 7.8) or 10% before storing, so costs rise with the index. For 2000
    /// and 5.6 the start is 357, then need[9]=321, need[8]=288, need[7]=259, and so on.
    /// </summary>
    private void GetNeed(int total, int[] need, float chu)
    {
        currentNeed = (int)(total / chu);
        for (int i = 0; i < need.Length; i++)
        {
            float b = chu == 7.8f ? 0.14f : 0.1f;
            currentNeed = (int)(currentNeed - currentNeed * b);
            need[need.Length - 1 - i] = currentNeed;
        }
    }
    int currentNeed;//天赋
    private void GetNeed(int total, Dictionary<SkillType, int> keyValuePairs, float chu)
    {
    }
    #endregion

    #region 克隆特效
    /// <summary>
    /// Instantiates a copy and parents it, so pos, scale and euler are applied relative to parent.
    /// </summary>
    public ParticleSystem CloneParticle(ParticleSystem origin, Transform parent, Vector3 pos, Vector3 scale, Vector3 euler)
    {
        ParticleSystem particle = Instantiate(origin);
        particle.transform.SetParent(parent);
        particle.transform.localPosition = pos;
        particle.transform.localScale = scale;
        particle.transform.localEulerAngles = euler;
        return particle;
    }
    #endregion

    #region 重置关卡数据
    /// <summary>
    /// Zeroes shotDieCount, headCount, shotAwared, ZombieMoney and DoubleMoney and clears
    /// IAmWinner. FinalHp, SelectWave and IsDoubleMoney keep their values.
    /// </summary>
    public void RecoverAward()
    {
        shotDieCount = 0;
        headCount = 0;
        shotAwared = 0;
        IAmWinner = false;
        ZombieMoney = 0;
        DoubleMoney = 0;
    }

    #endregion

    #region 打点发送
    /// <summary>
    /// Both the event name and the parameter carry the level number: level 3 logs event "Level3"
    /// with LevelPass "Level 3".
    /// </summary>
    public void logLevel(int level)
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["LevelPass"] = "Level " + level;
        FB.LogAppEvent(
            "Level" + level,
            null,
            eventValues
        );

    }
    /// <summary>
    /// The gun name itself is the Facebook event name, so each gun is logged as a separate event.
    /// </summary>
    public void LogLockGun(string gun)
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["LockGun"] = gun;
        FB.LogAppEvent(
           gun,
           null,
           eventValues
        );

    }
    public void LogChoiceSkill(string Skill)
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["ChoiceSkill"] = Skill;
        FB.LogAppEvent(
            Skill,
            null,
            eventValues
        );
    }
    public void LogvideoRevive()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["Revivevideo"] = "ReviveVideo";
        FB.LogAppEvent(
           "Revivevideo",
           null,
           eventValues
        );
    }
    public void LogCoinsRevive()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["coinsRevive"] = "ReviveCoins";
        FB.LogAppEvent(
           "ReviveCoins",
           null,
           eventValues
        );
    }
    public void LogVideoReward()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["VideoReward"] = "VideoReward";
        FB.LogAppEvent(
           "VideoReward",
           null,
           eventValues
        );
    }
    public void LogFreeReward()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["FreeReward"] = "FreeReward";
        FB.LogAppEvent(
           "FreeReward",
           null,
           eventValues
        );
    }
    public void LogDailyReward()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["DailyReward"] = "DailyReward";
        FB.LogAppEvent(
           "DailyReward",
           null,
           eventValues
        );
    }
    public void LogEnterLevel()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["EnterLevel"] = "EnterLevel";
        FB.LogAppEvent(
           "EnterLevel",
           null,
           eventValues
        );
    }
    public void LogHelpSkill()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["HelpSkill"] = "HelpSkill";
        FB.LogAppEvent(
           "HelpSkill",
           null,
           eventValues
        );
    }
    public void LogThirdReward()
    {
        Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues["ThirdReward"] = "ThirdReward";
        FB.LogAppEvent(
           "ThirdReward",
           null,
           eventValues
        );
    }
    #endregion

    /// <summary>
    /// Set by MopubAdManager after it logs LogLevel1IntersEvent. While it is false and NeedShowAd
    /// is false, the next interstitial is logged that way.
    /// </summary>
    public bool FirstInter;//第一次插屏广告

    /// <summary>
    /// While this is true, every interstitial shown by MopubAdManager is logged as
    /// LogFirstIntersEvent, whatever FirstInter holds.
    /// </summary>
    public bool NeedShowAd = true;

}
