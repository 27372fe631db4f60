using Google.Android.PerformanceTuner;
using UnityEngine;

public class PerformanceProfileDebugChecker : MonoBehaviour
{
    /// <summary>
    /// Exposes a default profile index for the inspector; Start does nothing.
    /// </summary>
    public int defaultProfileIndex;

    void Start()
    {
        
    }
}
