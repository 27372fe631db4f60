using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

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

	/// <summary>
	/// Puts a copy of the car at index (its player-car part) on the home position, under it; the equipped
	/// car is the player's selected one.
	/// </summary>
	public void LoadCarInHome(int index, Transform home, bool isEquiped)
	{
		GameObject car = PlayerCarReference(index).InstantiateAsync(home.position, home.rotation, home).Result;
		car.GetComponentInChildren<CarStatus>().isEquiped = isEquiped;
	}

	/// <summary>
	/// The prefab of the car's player-car part.
	/// </summary>
	public AssetReferenceGameObject PlayerCarReference(int index)
	{
		return playerCarsAddress[index].componentReferencesls.First(x => x.componentName.Contains("PlayerCar")).componentPrefabReference;
	}
}
