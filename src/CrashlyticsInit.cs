/*
 * Runs a single Firebase dependency check and reports completion on Unity's main thread.
 * Initialize answers at once if the check is already done. While a check is running, it queues the
 * caller on the static FirebaseInitialized event. Otherwise it starts the check itself. The async
 * continuation only sets static flags, which every instance shares. Update then raises the event
 * and the stored callback on a later unpaused frame.
 */
using System;
using UnityEngine;
using Firebase.Crashlytics;
using Firebase;
using UnityEngine.SceneManagement;

public class CrashlyticsInit : MonoBehaviour, IManagerable
{
    public static Action FirebaseInitialized;
    private Action initializeCallback;

    private static bool _isFirebaseInitialized;
    /// <summary>
    /// Indicate if CrashlyticsInit was fully Initialized
    /// </summary>
    public static bool IsFirebaseInitialized { get => _isFirebaseInitialized; private set => _isFirebaseInitialized = value; }
    private bool initializedEventSent;
    private static bool initializing;
    private static bool paused;

    private static bool pendingFirebaseInitialized;
    

    public void Restart()
    {
    }

    public bool CanInitialize()
    {
        return true;
    }

    public void Initialize(System.Action onInitialize)
    {
        if (initialized || IsFirebaseInitialized)
        {
            initialized = true;
            onInitialize?.Invoke();
            return;
        }

        // A caller arriving during a pending check subscribes a handler that removes itself, so it
        // fires once when Update raises the event.
        if (initializing)
        {
            Action handler = null;
            handler = () =>
            {
                FirebaseInitialized -= handler;
                initialized = true;
                onInitialize?.Invoke();
            };
            FirebaseInitialized += handler;
            return;
        }
        initializing = true;
        initializeCallback = onInitialize;
        DontDestroyOnLoad(gameObject);


        // ContinueWith may run off the main thread, so the result is only flagged here for Update
        // to publish.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith((task) =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                IsFirebaseInitialized = true;
                initialized = true;
                pendingFirebaseInitialized = true;
            }
            else
            {
                // Clearing initializing lets a later Initialize call retry. Queued handlers and
                // the stored callback are not invoked.
                initializing = false;
            }
        });
    }


    public void ApplicationPause()
    {
        paused = true;
    }

    public void ApplicationResume()
    {
        paused = false;
    }

    void Update()
    {
        // While paused, a finished check waits until ApplicationResume clears the flag.
        if(paused)
            return;
        if(pendingFirebaseInitialized)
        {
            // Queued handlers run before the starter's own callback.
            FirebaseInitialized?.Invoke();
            pendingFirebaseInitialized = false;
            initializeCallback?.Invoke();
            initializeCallback = null;
        }
    }

    public bool CoppaDependency { get;  set; }
    public bool initialized { get;  set; }

}
