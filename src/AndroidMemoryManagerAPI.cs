using UnityEngine;

public static class AndroidMemoryManagerAPI
{

    static bool initialized = false;
    private static AndroidJavaClass unityPlayerClass;
    private static AndroidJavaObject unityActivity;
    private static AndroidJavaObject bridge;
    private static object[] parameters = new object[1];

    /// <summary>
    /// One time initialization process for all the Memory Bridge methods:
    /// - Connect to UnityPlayer java class
    /// - Connect to UnityPlayer java class current Activity object (Unity app)
    /// - Connect to java bridge plugin using the Unity Activity as a parameter
    /// </summary>
    private static void Initialize()
    {
        // Needs the Android player at runtime; the Java classes are only found on an Android
        // device.
        unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");

        // The bridge is constructed with the current activity, so it is bound to the activity that
        // was current on the first call.
        bridge = new AndroidJavaObject("com.elc.androidmemorymanager.AndroidMemoryManagerUnityBridge", unityActivity);

        // Set only after every step succeeds, so a failed attempt is retried on the next call.
        initialized = true;
    }

    /// <summary>
    /// Gets the total memory that the device has in mb.
    /// </summary>
    /// <returns></returns>
    public static long GetTotalMemory()
    {
        // Each getter sets up the bridge lazily on first use, so calling order does not matter.
        if (!initialized)
        {
            Initialize();
        }

        long memory = bridge.Call<long>("GetTotalMemory");
        return memory;
    }

    /// <summary>
    /// Gets the current memory being used by the entire device in mb.
    /// </summary>
    /// <returns></returns>
    public static long GetAvailableMemory()
    {
        if (!initialized)
        {
            Initialize();
        }

        long memory = bridge.Call<long>("GetAvailableMemory");
        return memory;
    }

    /// <summary>
    /// Gets the memory that the system under the device is using to decide if something must be
    /// killed in mb.
    /// </summary>
    /// <returns></returns>
    public static long GetLowMemoryThreshold()
    {
        if (!initialized)
        {
            Initialize();
        }

        long memory = bridge.Call<long>("GetLowMemoryThreshold");
        return memory;
    }

    public static bool GetLowMemory()
    {
        if (!initialized)
        {
            Initialize();
        }

        bool lowMemory = bridge.Call<bool>("GetLowMemory");
        return lowMemory;
    }
    
    /// <summary>
    /// Integer division rounds down, e.g. 3,500,000 bytes gives 3. Results above int.MaxValue Mb
    /// overflow the cast.
    /// </summary>
    public static int ToMb(long bytes) {
        return (int) (bytes / (1024 * 1024));
    }
}
