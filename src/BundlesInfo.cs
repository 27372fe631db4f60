using System;
using UnityEngine;

[Serializable]
public class BundlesInfo
{
    public BundleID bundleID;
    public CarBundle carBundle;
    public Sprite sprite;



    public void GetCarBundle()
    {
        // Keeps the last matching bundle; with no match carBundle is left unchanged.
        foreach (var bundle in ManagerBundles.Instance.Bundles)
        {
            if (bundle.bundleID == bundleID)
            {
                carBundle = bundle;
            }
        }
    }
    public bool GetCarBundleOwned()
    {
        return carBundle.GetCarBundleOwned();
    }
}
