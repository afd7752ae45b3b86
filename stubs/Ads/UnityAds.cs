// Stand-in for Unity Ads (UnityEngine.Advertisements): it initializes, but a video is never ready and no result is sent.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool allowPrecache;

        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool isReady()
        {
            return false;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Engine.Print("[ad] Unity Ads video: none ready");
        }
    }
}
