/*
 * Keeps the latest awakened instance in a static property and clears it only when that same
 * instance is destroyed. Car spawns run as coroutines.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The play scene's object that spawns player cars and holds each zone's prefabs.
/// </summary>
public class NetworkSceneManager : MonoBehaviour
{
	public static NetworkSceneManager Singleton { get; private set; }

	public ZoneObjects[] zones;

	private void Awake()
	{
		Singleton = this;
	}

	private void OnDestroy()
	{
		if (Singleton == this)
			Singleton = null;
	}

	public IEnumerator SpawnCar(CarID carID)
	{
		// Spawns at the world origin with no rotation.
		return SpawnCar(carID, Vector3.zero, Quaternion.identity);
	}

	public IEnumerator SpawnCar(CarID carID, Vector3 pos, Quaternion rot)
	{
		// The CarID's integer value selects the reference, and the car is created without a
		// parent. The coroutine waits a frame at a time and never hands back the new instance.
		var load = LRAssetAccess.Singleton.PlayerCarReference((int)carID).InstantiateAsync(pos, rot, null);
		while (!load.IsDone)
			yield return null;
	}

	[Serializable]
	public class ZoneObjects
	{
		public GameObject secureArea;
	}
}
