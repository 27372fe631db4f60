
/// <summary>
/// Pairs a set of store packs with an amount of currency needed.
/// </summary>
public class IAPRecommendation
{
	public StoreItem[] packs;

	public int currencyNeeded;
}
