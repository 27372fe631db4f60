using UnityEngine;
using Firebase.Crashlytics;

public class CrashyliticsTester : MonoBehaviour
{
    int updatesBeforeException = 60;

    void Start()
    {
        
    }

    void Update()
    {
        throwExceptionEvery60Updates();
    }

    /// <summary>
    /// Counts down from 60 and logs a non-fatal Crashlytics exception on reaching zero, then
    /// restarts the count.
    /// </summary>
    void throwExceptionEvery60Updates()
    {
        // This code primarily just shows off the sample. A crash on Update()
        // would probably result in more crashes than desired.
        if (--updatesBeforeException == 0)
        {
            Crashlytics.Log("Every 60 updates");

            // Report a non-fatal exception
            Crashlytics.LogException(new System.Exception("aaa"));
            updatesBeforeException = 60;
        }
    }
}
