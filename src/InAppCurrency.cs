/*
 * A currency pack that adds its reward to the player's total currency on purchase and then saves
 * the player info.
 */
using System.Linq;

public class InAppCurrency : InApp
{
    public int reward { get; private set; }

    public InAppCurrency(int reward)
    {
        this.reward = reward;
    }

    /// <summary>
    /// The currency packs of the catalogue, in store order.
    /// </summary>
    public static InAppCurrency[] GetPacks()
    {
        InappsQuery query = InAppsManager.Instance.inappsQuery;
        // Items missing from the store order get position storeOrder.Length. OrderBy is stable, so
        // packs with equal positions keep their catalogue order.
        return query.inapps.OfType<InAppCurrency>().OrderBy(pack => query.GetStoreItemNaturalPosition(pack.item)).ToArray();
    }

    public override void PurchaseSuccessfullCallback()
    {
        ManagerDAO.Instance.PlayerInfo.totalCurrency += reward;
        // The save comes after the addition, so the stored player info includes the reward.
        ManagerDAO.Instance.SavePlayerInfo();
    }
}
