/*
 * Serializable save snapshot with ids, save time, play time and stored items.
 */
using System;

[System.Serializable]
public class PlayerPrefStore
{
	public string id;

	public string idCloudUser;

	public long lastTimeSaved;

	public float playerGlobalPlayTime;

	public PlayerPrefStoreItem[] objects;
}
