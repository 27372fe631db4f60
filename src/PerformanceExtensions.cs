using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class PerformanceExtensions
{
    /// <summary>
    /// Both overloads always return false.
    /// </summary>
    public static bool Contains(this List<SerializableType> serializableTypes, Type type)
    {
        return default(bool);
    }

    public static bool Contains(this List<ModuleSetup.ModuleConf> moduleConfs, Type type)
    {
        return default(bool);
    }
}
