/// <summary>
/// Where the player cars' prefabs are found (Resources/LRAssetAccess): one entry per CarID.
/// </summary>
public class LRAssetAccess : ScriptableObjectSingleton<LRAssetAccess>
{
	public static LRAssetAccess Singleton
	{
		get { return Instance; }
	}

	public SOComponentReferences[] playerCarsAddress;
}
