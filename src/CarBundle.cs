/*
 * Describes a purchasable group of cars. Ownership and availability are read per car from
 * ManagerCarInfo, and GetRealPrice applies a percent discount to unlockPrice.
 */
using System;
using UnityEngine;

[Serializable]
public class CarBundle
{
    public BundleID bundleID;

    public CarID[] cars;
    public int unlockPrice = 10;
    public string discount;

    public bool GetCarBundleOwned()
    {
        // Only the first car decides ownership, so cars must hold at least one entry.
        bool carManagerAvailable = ManagerCarInfo.Instance.GetCarInfoByCarID(cars[0]).IsOwned();

        return carManagerAvailable;
    }

    /// <summary>
    /// A bundle is offered while none of its cars is owned.
    /// </summary>
    public bool isAvailable { get { return !IsAnyCarOwnedInBundle(); } }

    public bool IsAnyCarOwnedInBundle()
    {
        foreach (var item in cars)
        {
            if (ManagerCarInfo.Instance.GetCarInfoByCarID(item).IsOwned())
            {
                return true;
            }
        }
        return false;

    }
    public int GetRealPrice()
    {
        float aux = unlockPrice;
        // discount holds a percent as text: unlockPrice 10 with "20" gives 10 × 0.8 = 8.
        float discountFloat = float.Parse(discount) / 100f;
        float afterDiscount = 1f - discountFloat;
        aux *= afterDiscount;
        return Mathf.RoundToInt(aux);
    }
}
