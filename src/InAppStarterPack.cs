using System;

/// <summary>
/// Serializable so Unity can save the starter pack fields.
/// </summary>
[Serializable]
public class InAppStarterPack : InApp
{
    public int timer;
    public int currency;
    public CarID carID;
    public Starterpack_Placement placement;

    /// <summary>
    /// The pack gives its currency and its car, and is consumed: it is not offered again.
    /// </summary>
    public override void PurchaseSuccessfullCallback()
    {
        ManagerDAO.Instance.PlayerInfo.totalCurrency += currency;
        ManagerDAO.Instance.PlayerInfo.starterPackConsumed = true;
        ManagerCarInfo.Instance.GetCarInfoByCarID(carID).UnlockCar();
    }

    /// <summary>
    /// sendEvent defaults to false.
    /// </summary>
    public void RestoreStarterPack(bool sendEvent = false) { }
}
