using System;

[Serializable]
public class PlayerInfo_Persistent : Data_Persistent
{
	/// <summary>
	/// A public field, so the player record is included whenever this object is serialized.
	/// </summary>
	public PlayerInfo_DAO playerInfoDAO;

	public PlayerInfo_Persistent()
	{
	}

	public override void SetDataToFileAndCloud()
	{
	}

	public override void DeleteFile()
	{
	}

	public override void SetDataToFileFromCloud()
	{
	}

	public override bool GetDataFromFile()
	{
		return default(bool);
	}

	public override void SetPlayerPref()
	{
	}
}
