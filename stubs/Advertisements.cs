// Stand-in for the legacy Unity Ads API (UnityEngine.Advertisements), written from the calls the
// game's scripts make; not Unity's code. An ad is always ready; a shown video reports its result on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>The result Show reports; tests may set it. Engine.Reset puts back Finished.</summary>
        public static ShowResult testResult = ShowResult.Finished;

        public static bool IsReady() { return true; }

        /// <summary>Reports testResult to options.resultCallback on the next frame.</summary>
        public static void Show(ShowOptions options)
        {
            Debug.Log("Advertisement.Show: " + testResult);
            ShowResult result = testResult;
            Engine.RunNextFrame(() => options?.resultCallback?.Invoke(result));
        }
    }
}
