// Stand-in for the Facebook Unity SDK (Facebook.Unity): each call writes one log line with what the game sent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            Debug.Log("FB.Init");
            IsInitialized = true;
            // Runs the callback at once, unlike the real SDK.
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("FB.ActivateApp");
        }

        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.LogAppEvent " + logEvent + " " + valueToSum + " " + string.Join(", ", parameters));
        }
    }
}
