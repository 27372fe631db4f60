using Google.Android.PerformanceTuner;
using UnityEngine;

public class PerformanceProfileDebugChecker : MonoBehaviour
{
    /// <summary>
    /// The profile this debug scene is checked on: it is forced at start, as the debug panel forces one.
    /// </summary>
    public int defaultProfileIndex;

    void Start()
    {
        PerformanceManager.Instance.SetManualProfile(defaultProfileIndex);
        PerformanceManager.Instance.StopMeasurement();
    }
}
