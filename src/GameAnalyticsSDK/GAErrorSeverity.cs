using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Error severities for use with GameAnalytics class - part of the SDKs internal workings
    /// </summary>
    public enum GAErrorSeverity : int
    {
        /// <summary>
        /// Severities ascend from Undefined at 0 to Critical at 5 in declaration order.
        /// </summary>
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
