using System;

/// <summary>
/// One blueprint's saved record: how many of it the player holds.
/// </summary>
[Serializable]
public class Blueprint_DAO : DAO
{
	public BlueprintID blueprintID;

	public int amount;
}
