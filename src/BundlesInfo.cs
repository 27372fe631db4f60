/*
 * Pairs a bundle ID with a CarBundle, a sprite and a flag. GetCarBundle fills carBundle from
 * ManagerBundlesData's list, and isOwned reads and unlocks ownership through that bundle's cars.
 */
using System;
using UnityEngine;

[Serializable]
public class BundlesInfo
{
    public BundleID bundleID;
    public CarBundle carBundle;
    public Sprite sprite;
    public bool autoConsumable;

    /// <summary>
    /// A bundle is owned once its cars are; owning it unlocks them.
    /// </summary>
    public bool isOwned
    {
        get { return GetCarBundleOwned(); }
        set
        {
            // Setting false changes nothing, so cars are never relocked here.
            if (value)
                foreach (CarID car in carBundle.cars)
                    ManagerCarInfo.Instance.GetCarInfoByCarID(car).UnlockCar();
        }
    }


    public void GetCarBundle()
    {
        foreach (var bundle in ManagerBundlesData.Instance.Bundles)
        {
            // There is no break, so with duplicate IDs the last match wins; with no match
            // carBundle keeps its previous value.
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
