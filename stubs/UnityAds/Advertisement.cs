// Stand-in for Unity Ads (UnityEngine.Advertisements). The ad service is not rebuilt: Show prints
// the placement it was asked for and reports Finished; IsReady is true unless a test sets Ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>
        /// What IsReady answers; a test may set it false.
        /// </summary>
        public static bool Ready = true;

        public static bool IsReady(string placementId)
        {
            return Ready;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Unity Ads: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
