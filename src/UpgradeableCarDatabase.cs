using UnityEngine;

/// <summary>
/// The cars that have a model of their own for the VIP (Resources/UpgradeableCarDatabase): the plain
/// and the VIP prefab of B3, R3 and Shilo.
/// </summary>
public class UpgradeableCarDatabase : ScriptableObjectSingleton<UpgradeableCarDatabase>
{
	public GameObject b3, b3VIP, r3, r3VIP, shilo, shiloVIP;
}
