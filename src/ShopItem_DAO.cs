using System;

public enum ShopItemType
{
	none,
	wheels,
	paintfinish,
	spoilers
}

/// <summary>
/// A shop item's saved record; Data holds its type.
/// </summary>
[Serializable]
public class ShopItem_DAO : DAO
{
	public string id;

	public ShopItem_Persistent Data;
}

[Serializable]
public struct ShopItem_Persistent
{
	public ShopItemType itemType;
}
