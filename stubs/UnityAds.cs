// Stand-in for Unity Ads: no ad is ever ready, and showing one reports Failed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string zone) { return false; }

        public static void Show(string zone, ShowOptions options) { options.resultCallback(ShowResult.Failed); }
    }
}
