using UnityEngine;
using System;

public class AIMSequenceManagerImpl : AimSequenceManager, IManagerable
{
    public bool CoppaDependency { get; set; }

    public bool initialized { get; set; }

    public void ApplicationPause() {}

    public void ApplicationResume() {}

    public void Restart() {}

    /// <summary>
    /// Always false, so a caller that checks this before Initialize never reaches it.
    /// </summary>
    public bool CanInitialize()
    {
        return false;
    }

    /// <summary>
    /// Empty body, so the onInitialize callback is never invoked.
    /// </summary>
    public void Initialize(Action onInitialize) {}
}
