/// <summary>
/// Store product whose successful purchase notifies ManagerAds that ads were removed.
/// </summary>
public class InAppNoAds : InApp
{
    public override void PurchaseSuccessfullCallback()
    {
        ManagerAds.Instance.NotifyHasRemovedAds();
    }
}
