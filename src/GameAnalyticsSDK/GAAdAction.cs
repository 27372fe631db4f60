using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Event actions for use with GameAnalytics class - part of the SDKs internal workings
    /// </summary>
    public enum GAAdAction : int
    {
        /// <summary>
        /// Undefined is 0, so a default-valued action reads as Undefined.
        /// </summary>
        Undefined,
        Clicked,
        Show,
        FailedShow,
        RewardReceived,
        Request,
        Loaded
    }
}
