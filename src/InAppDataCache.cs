/*
 * Static load and save entry points that each take an InApp.
 */
using UnityEngine;

public static class InAppDataCache
{
    public static void LoadInAppData(InApp inApp) { }

    public static void SaveInAppData(InApp inApp) { }
}
