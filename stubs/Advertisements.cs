// Stand-in for the Unity Ads SDK: no ad is shown; Show answers at once with the result a test sets.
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
        /// <summary>What every ad answers: Finished unless a test sets another.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
