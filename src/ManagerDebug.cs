/*
 * Exposes the build's debug features through a static lookup. Initialize copies the assigned so
 * asset into debugFeatures and calls back immediately.
 */
using System;
using WELDALOR;
using UnityEngine;

public class ManagerDebug : Singleton<ManagerDebug>, IManagerable
{
    public BuildCreatorProperties so;
    public static BuildCreatorProperties debugFeatures;
    public TimeSpan DebugOffsetTime;
    public bool CoppaDependency { get; set; }
    public bool initialized { get; set; }

    /// <summary>
    /// Before Initialize runs, or with no asset assigned, every feature reports as inactive.
    /// </summary>
    public static bool IsDebugModuleActived(DebugFeatures feature) => debugFeatures != null ? debugFeatures.HasFeature(feature) : false;
    public void Restart()
    {

    }

    public bool CanInitialize()
    {
        return true;
    }

    public void Initialize(Action onInitialize)
    {
        debugFeatures = so;
        onInitialize();
       
    }
    public void ApplicationPause()
    {

    }

    public void ApplicationResume()
    {

    }

}
