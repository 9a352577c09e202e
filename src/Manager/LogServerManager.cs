/*
 * Sends gameplay analytics as JSON over HTTP POST. Each public Log method writes an event name, or
 * a stage and score, into shared fields and then starts a coroutine. StartCoroutine runs up to the
 * first yield at once, so Post or PostLevel builds its payload from those fields straight away.
 * Plain events go out under the key "event" and level results under "stage", both stamped with
 * Unix seconds.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LogServerManager : MonoSingleton<LogServerManager>
{
    #region Start执行事件F
    /// <summary>
    /// Fills the device id and app version used by every payload. A Log call made before Start runs
    /// sends PhoneUid as the text "null" and Version as null.
    /// </summary>
    private void Start()
    {
        PhoneUid = SystemInfo.deviceUniqueIdentifier;
        Version = Application.version;
    }
    #endregion


    #region 传输
    /// <summary>
    /// Shared scratch state written by the Log methods and read when a payload is built. Init
    /// resets EventValue and EventIncome to 0 after each payload is built; EventName and StageLevel
    /// keep their last values.
    /// </summary>
    string EventName;
    int EventValue;
    int EventIncome;
    string Version;
    string StageLevel;//必须
    int levelTime;
    public string url = "http://logserver.example:3636/event/";
    /// <summary>
    /// Reused on every send, and only the "event" entry is ever written, so the serialized body
    /// always holds that single key.
    /// </summary>
    Dictionary<string, NeedSend> EventDic = new Dictionary<string, NeedSend>();

    Dictionary<string, Stage> StageDic = new Dictionary<string, Stage>();

    IEnumerator Post(string url)
    {
        // Unix time in seconds: the UTC ticks since the epoch, divided by ticks per second and
        // truncated. For example, a UTC time 90 minutes after the epoch gives 5400.
        DateTime now = DateTime.Now;
        now = now.ToUniversalTime();
        var need_send = new NeedSend(EventName, PhoneUid, PhoneUid_Field, App_name, Phone_Platform, EventValue, EventIncome, Version,
            (now.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond);
        // Runs after NeedSend has copied the ints, so clearing them here affects only later
        // events, which send 0 unless they set a value.
        Init();
        EventDic["event"] = need_send;
        // Newtonsoft serializes NeedSend's public fields by name, giving a body like
        // {"event":{"name":...,"created":...}}. Renaming a field changes the JSON key the server
        // receives.
        string json = JsonConvert.SerializeObject(EventDic);
        UnityWebRequest request = new UnityWebRequest(url, "POST");
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(json);
        request.uploadHandler = new UploadHandlerRaw(postData);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        // Waits for the response. The status code is only logged; nothing is retried or reported
        // back to the caller.
        yield return request.SendWebRequest();
        Debug.Log("Status Code: " + request.responseCode);
        yield return null;
    }
    /// <summary>
    /// levelTime is the whole seconds since MediumManager.LastEnterTime, which LogEnterLevel
    /// stamps. LogEnterLevel must therefore run before LogMissionPassEvent for this to be the time
    /// spent in the level; entering and passing 150.8 seconds apart gives 150. levelTime is cleared
    /// only after the Stage has captured it.
    /// </summary>
    IEnumerator PostLevel(string url)
    {
        //***计算时间
        levelTime = (int)DateTime.Now.Subtract(MediumManager.Instance.LastEnterTime).TotalSeconds;

        DateTime now = DateTime.Now;
        now = now.ToUniversalTime();
        // EventValue becomes the stage result, and custom is serialized as an empty object {}.
        Stage stage = new Stage(StageLevel, PhoneUid, App_name, PhoneUid_Field, (now.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond,
            Phone_Platform, Version, levelTime, EventValue, new ZiDingYi());
        Init();
        levelTime = 0;
        StageDic["stage"] = stage;
        string json = JsonConvert.SerializeObject(StageDic);
        UnityWebRequest request = new UnityWebRequest(url, "POST");
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(json);
        request.uploadHandler = new UploadHandlerRaw(postData);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        yield return request.SendWebRequest();
        yield return null;
    }

    void Init()//初始化
    {
        EventValue = 0;
        EventIncome = 0;
    }

    void SendUrlLevelMessage()
    {
        StartCoroutine(PostLevel(url));
    }

    void SendUrlMessage()
    {
        StartCoroutine(Post(url));
    }
    #endregion

    private string PhoneUid = "null";
    private string PhoneUid_Field = "adid";
    private string App_name = "Zombie Defense Force";
    private string Phone_Platform = "android";

    public JsonType msg = new JsonType();
    public class JsonType
    {
        public string str;
    }

    /// <summary>
    /// Payload for plain events. Its field names are the JSON keys the server receives, and created
    /// holds Unix seconds.
    /// </summary>
    private class NeedSend
    {
        public string name;
        public string uid;
        public string uid_field;
        public string app_name;
        public string phone_platform;
        public int value;
        public int income;
        public string version;
        public long created;
        public NeedSend(string name, string uid, string uid_field, string app_name, string phone_platform, int value, int income, string version, long created)
        {
            this.name = name;
            this.uid = uid;
            this.uid_field = uid_field;
            this.app_name = app_name;
            this.phone_platform = phone_platform;
            this.value = value;
            this.income = income;
            this.version = version;
            this.created = created;
        }

    }

    //大数据传输
    private class Stage
    {
        /// <summary>
        /// Payload for level results, sent under "stage". time carries the level duration in
        /// seconds, and result carries the score passed to LogMissionPassEvent.
        /// </summary>
        public string sid;
        public string uid;
        public string app_name;
        public string uid_field;
        public long created;
        public string phone_platform;
        public string stage_version;
        public int time;
        public int result;
        public ZiDingYi custom;

        public Stage(string sid, string uid, string app_name, string uid_field, long created, string phone_platform, string stage_version, int time, int result, ZiDingYi
            custom)
        {
            this.sid = sid;
            this.uid = uid;
            this.app_name = app_name;
            this.uid_field = uid_field;
            this.created = created;
            this.phone_platform = phone_platform;
            this.stage_version = stage_version;
            this.time = time;
            this.result = result;
            this.custom = custom;
        }
    }

    class ZiDingYi { }


    /// <summary>
    /// Wraps a list in a Unity-serializable object. ToList hands back the same list instance it was
    /// built with, not a copy.
    /// </summary>
    [Serializable]
    public class Serialization<T>
    {
        [SerializeField]
        List<T> target;
        public List<T> ToList() { return target; }
        public Serialization(List<T> target)
        {
            this.target = target;
        }
    }

    #region 发送事件
    #region 启动
    public void LogEnterFirst()
    {
        EventName = "启动";//必须
        SendUrlMessage();

    }
    #endregion

    #region 转圈结束
    public void LogZhuanQuan()
    {
        EventName = "转圈结束";
        SendUrlMessage();
    }
    #endregion

    #region 点击开始
    public void LogClickStart()
    {
        EventName = "点击开始";
        SendUrlMessage();
    }
    #endregion

    #region 进入关卡列表
    public void LogEnterSelect()
    {
        EventName = "进入关卡列表";
        SendUrlMessage();
    }
    #endregion

    #region 点击关卡详情
    public void LogClickSelectInfo()
    {
        EventName = "点击关卡详情";
        SendUrlMessage();
    }
    #endregion

    #region 点击宝箱
    public void LogClickBox()
    {
        EventName = "点击宝箱";
        SendUrlMessage();
    }
    #endregion

    #region 点击开始游戏
    public void LogStartGame()
    {
        EventName = "点击开始游戏";
        SendUrlMessage();
    }
    #endregion

    #region 进入第一关
    public void LogEnterFirstLevel()
    {
        EventName = "进入第一关";
        SendUrlMessage();
    }
    #endregion

    #region 事件通过
    /// <summary>
    /// Sends a stage record instead of a named event. EventName is left unchanged, and value is the
    /// score placed in Stage.result.
    /// </summary>
    public void LogMissionPassEvent(string stage, int value)
    {                //StageLevel="1"  EvevtValue=分数是多少
        StageLevel = stage;
        EventValue = value;
        SendUrlLevelMessage();

    }
    #endregion

    #region 解锁枪
    public void LogLockGun(string name)
    {
        // The gun name is appended to a fixed prefix, so each gun reports as a distinct event
        // name.
        EventName = "解锁枪" + name;
        SendUrlMessage();
    }
    #endregion

    #region 消耗复活币复活
    public void LogReviveEvent()
    {
        EventName = "复活币复活";
        SendUrlMessage();
    }
    #endregion

    #region 视频复活
    public void LogReviveVideo()
    {
        EventName = "视频复活";
        SendUrlMessage();
    }
    #endregion

    #region  视频奖励
    public void LogRewardVideo()
    {
        EventName = "视频奖励";
        SendUrlMessage();
    }
    #endregion

    #region 进入关卡
    public void LogEnterLevel()
    {
        EventName = "进入关卡";
        // Stamps the level start time that PostLevel later subtracts from the current time.
        MediumManager.Instance.LastEnterTime = DateTime.Now;
        SendUrlMessage();
    }
    #endregion

    #region 帮助技能
    public void LogHelpSkill()
    {
        EventName = "帮助技能";
        SendUrlMessage();
    }
    #endregion

    #region 选择技能属性
    public void LogChioceSkill(string skill)
    {
        EventName = "技能名:" + skill;
        SendUrlMessage();
    }
    #endregion

    #region 大事件记录
    public void LogMissionEvent(string stage)
    {

        EventName = stage;
        SendUrlMessage();
    }
    #endregion

    #region
    public void LogIntersEvent()
    {
        EventName = "插屏播放";
        SendUrlMessage();
    }

    public void LogFirstIntersEvent()
    {
        EventName = "首次插屏";
        SendUrlMessage();
    }
    public void LogLevel1IntersEvent()
    {
        EventName = "第一关插屏";
        SendUrlMessage();
    }

    #endregion

    #endregion
}
