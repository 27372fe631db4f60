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

    public override void PurchaseSuccessfullCallback() { }

    /// <summary>
    /// sendEvent defaults to false.
    /// </summary>
    public void RestoreStarterPack(bool sendEvent = false) { }
}
