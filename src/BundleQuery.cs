/*
 * Looks up car bundles by bundle id in a serialized array, with one shortcut property for each id
 * from p1 to p7.
 */
using System;
using UnityEngine;

[Serializable]
public class BundleQuery
{
    public CarBundle[] carBundles;

    /// <summary>
    /// Array.Find returns the first match, so with duplicate ids later bundles are never returned,
    /// and a missing id gives the type's default.
    /// </summary>
    public CarBundle GetCarBundle(BundleID _bundleID) { return Array.Find(carBundles, bundle => bundle.bundleID == _bundleID); }

    /// <summary>
    /// The bundles the bundle screen pages through, p1 to p7.
    /// </summary>
    public CarBundle p1 { get { return GetCarBundle(BundleID.p1); } }
    public CarBundle p2 { get { return GetCarBundle(BundleID.p2); } }
    public CarBundle p3 { get { return GetCarBundle(BundleID.p3); } }
    public CarBundle p4 { get { return GetCarBundle(BundleID.p4); } }
    public CarBundle p5 { get { return GetCarBundle(BundleID.p5); } }
    public CarBundle p6 { get { return GetCarBundle(BundleID.p6); } }
    public CarBundle p7 { get { return GetCarBundle(BundleID.p7); } }
}
