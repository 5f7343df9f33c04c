// Stand-in for the GameAnalytics SDK: nothing is sent; each event is logged and kept in a list.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        /// <summary>Every event so far, as "Kind value value ...".</summary>
        public static readonly List<string> events = new List<string>();

        static void Record(string gaEvent)
        {
            events.Add(gaEvent);
            Debug.Log("GameAnalytics " + gaEvent);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02)
            => Record($"Progression {status} {progression01} {progression02}");

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, int score)
            => Record($"Progression {status} {progression01} {progression02} {score}");

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
            => Record($"Resource {flowType} {currency} {amount} {itemType} {itemId}");

        public static void NewDesignEvent(string eventName, float eventValue)
            => Record($"Design {eventName} {eventValue}");
    }
}
