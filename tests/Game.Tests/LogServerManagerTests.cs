/*
 * Points the shared LogServerManager at a TestLogServer and checks the JSON it posts: event
 * fields, a stage result with elapsed time and score, and a call that still returns when nothing
 * listens.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;
using static TestHelp;

public class LogServerManagerTests
{
    private readonly LogServerManager log = LogServerManager.Instance;

    [Fact]
    public void NamedEventsArePosted()
    {
        using TestLogServer server = new TestLogServer();
        log.url = server.Url;
        log.LogClickStart();
        log.LogLockGun("AK");
        JToken first = JObject.Parse(server.Bodies[0])["event"];
        Assert.Equal("点击开始", (string)first["name"]);
        Assert.Equal("adid", (string)first["uid_field"]);
        Assert.Equal("Zombie Defense Force", (string)first["app_name"]);
        Assert.Equal("android", (string)first["phone_platform"]);
        Assert.Equal(0, (int)first["value"]);
        Assert.InRange((long)first["created"], DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        Assert.Equal("解锁枪AK", (string)JObject.Parse(server.Bodies[1])["event"]["name"]);
    }

    [Fact]
    public void WithNoServerTheCallStillReturns()
    {
        string url;
        using (TestLogServer server = new TestLogServer())
        {
            url = server.Url;
        }
        // The server was disposed before this call, so nothing listens on its port and the
        // connection fails. The stub then sets responseCode to 0, which the expected "Status Code:
        // 0" log reflects.
        log.url = url;
        Assert.Contains("Status Code: 0", Capture(log.LogClickStart));
    }

    [Fact]
    public void StageResultCarriesTimeAndScore()
    {
        using TestLogServer server = new TestLogServer();
        log.url = server.Url;
        log.LogEnterLevel();
        log.LogMissionPassEvent("3", 1200);
        log.LogClickStart();
        // Bodies[0] comes from LogEnterLevel, so Bodies[1] is the pass result. Its time must be 0
        // to 5 seconds after entering, and the click posted after it must still carry value 0.
        JToken stage = JObject.Parse(server.Bodies[1])["stage"];
        Assert.Equal("3", (string)stage["sid"]);
        Assert.Equal(1200, (int)stage["result"]);
        Assert.InRange((int)stage["time"], 0, 5);
        Assert.Equal("{}", stage["custom"].ToString());
        Assert.Equal(0, (int)JObject.Parse(server.Bodies[2])["event"]["value"]);
    }
}
