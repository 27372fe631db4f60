/// <summary>
/// A store item that gives an int amount of currency as its reward.
/// </summary>
public class InAppCurrency : InApp
{
    public int reward { get; private set; }
    public override void PurchaseSuccessfullCallback() { }
}
