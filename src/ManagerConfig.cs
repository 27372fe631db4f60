using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's whole-number settings by key, read once from Resources/ManagerConfig; a key the table
/// lacks gives the caller's default.
/// </summary>
public static class ManagerConfig
{
	public enum KeyConfig
	{
		actionPhaseDuration
	}

	[Serializable]
	class Entry
	{
		public KeyConfig key;
		public int value;
	}

	[Serializable]
	class Table
	{
		public List<Entry> values = new List<Entry>();
	}

	static Table table;

	public static int GetInt(KeyConfig key, int defaultValue = 0)
	{
		if (table == null)
		{
			TextAsset asset = Resources.Load<TextAsset>(nameof(ManagerConfig));
			table = asset != null ? JsonUtility.FromJson<Table>(asset.text) : new Table();
		}
		Entry entry = table.values.Find(e => e.key == key);
		return entry != null ? entry.value : defaultValue;
	}
}
