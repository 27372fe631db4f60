/*
 * A lifecycle contract for a manager. It covers initialization with an optional completion
 * callback, restart, a readiness check, pause and resume hooks, and a COPPA dependency flag.
 */
using System;

public interface IManagerable
{
    bool CoppaDependency { get; set; }
    void Initialize (Action onInitialize = null);
    void Restart();
    bool CanInitialize();
    bool initialized { get; set; }
    void ApplicationPause();
    void ApplicationResume();
}
