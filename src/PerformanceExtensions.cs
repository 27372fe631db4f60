/*
 * Adds Contains overloads that match entries by their wrapped Type, so ModuleSetup can skip module
 * types already listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class PerformanceExtensions
{
    public static bool Contains(this List<SerializableType> serializableTypes, Type type)
    {
        return serializableTypes.Exists(x => x.type == type);
    }

    public static bool Contains(this List<ModuleSetup.ModuleConf> moduleConfs, Type type)
    {
        return moduleConfs.Exists(x => x.moduleType.type == type);
    }
}
