// Stand-in for Unity Ads: no ad network here. An ad plays at once and ends with the viewer's result.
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
        // The stand-in's settings: whether an ad is loaded, and how the viewer ends it.
        public static bool Loaded = true;
        public static ShowResult ViewerResult = ShowResult.Finished;

        public static bool isShowing { get; private set; }

        public static bool IsReady() => Loaded;

        /// <summary>
        /// The placement is ignored, while Unity Ads checks readiness per placement.
        /// </summary>
        public static bool IsReady(string placementId) => Loaded;

        public static void Show() => Show(null, null);

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            options?.resultCallback?.Invoke(ViewerResult);
            isShowing = false;
        }
    }
}
