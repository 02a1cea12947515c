// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad network here. An ad shows
// until the host ends it with a result, as a real ad ends later and never inside Show.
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
        static ShowOptions shown;

        public static bool isShowing { get; private set; }

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("[ads] showing " + placementId);
            shown = showOptions;
            isShowing = true;
        }

        /// <summary>The host ends the ad on screen; the callback gets the result.</summary>
        public static void End(ShowResult result)
        {
            if (!isShowing) throw new InvalidOperationException("no ad is showing");
            ShowOptions ended = shown;
            shown = null;
            isShowing = false;
            ended?.resultCallback?.Invoke(result);
        }
    }
}
