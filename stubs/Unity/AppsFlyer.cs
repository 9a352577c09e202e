// Stand-in for the AppsFlyer Unity SDK: each call writes one log line with what the game sent.
using UnityEngine;

public class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("AppsFlyer.setAppsFlyerKey " + key);
    }

    public static void setAppID(string appleAppId)
    {
        Debug.Log("AppsFlyer.setAppID " + appleAppId);
    }

    public static void init(string devKey, string callbackObject)
    {
        Debug.Log("AppsFlyer.init " + devKey + " " + callbackObject);
    }
}
