// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): it logs what it is given. The SDK's enums are the
// game's own copies (src/GameAnalyticsSDK).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, IDictionary<string, object> fields) { Log("design " + eventName + (fields == null ? "" : " {" + string.Join(", ", fields.Select(p => p.Key + "=" + p.Value)) + "}")); }

        public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            Log("business " + itemType + ":" + itemId + " " + amount + " " + currency + " " + cartType);
        }

        public static void SetCustomDimension01(string customDimension) { Log("dimension01 " + customDimension); }

        static void Log(string message) { Debug.Log("GameAnalytics: " + message); }
    }
}
