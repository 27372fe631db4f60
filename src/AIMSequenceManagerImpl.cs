/*
 * Fulfils the manager contracts with no real work: the lifecycle hooks do nothing and
 * initialization always succeeds at once.
 */
using UnityEngine;
using System;

public class AIMSequenceManagerImpl : AimSequenceManager, IManagerable
{
    public bool CoppaDependency { get; set; }

    public bool initialized { get; set; }

    public void ApplicationPause() {}

    public void ApplicationResume() {}

    public void Restart() {}

    public bool CanInitialize()
    {
        return true;
    }

    public void Initialize(Action onInitialize)
    {
        // Set before the callback runs, so the callback already sees the manager as initialized.
        initialized = true;
        onInitialize?.Invoke();
    }
}
