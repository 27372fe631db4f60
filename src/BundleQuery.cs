using System;
using UnityEngine;

/// <summary>
/// Serializable so the carBundles array is saved by Unity with the settings.
/// </summary>
[Serializable]
public class BundleQuery
{
    /// <summary>
    /// Public, so Unity serializes it and other code can read or replace it.
    /// </summary>
    public CarBundle[] carBundles;

    public CarBundle GetCarBundle(BundleID _bundleID) { return null; }
}
