/*
 * Connects the player's record to the Data_Persistent save helpers, which write it to file and
 * cloud, restore it from the cloud, delete it, or load it under SAVE_FILE. Each override calls its
 * base version first.
 */
using System;

[Serializable]
public class PlayerInfo_Persistent : Data_Persistent
{
	public PlayerInfo_DAO playerInfoDAO;

	public PlayerInfo_Persistent()
	{
	}

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		base.SetDataToCloud<PlayerInfo_DAO>(this.playerInfoDAO, this.SAVE_FILE);
	}

	public override void DeleteFile()
	{
		base.DeleteFile();
		base.DeleteCloudFile<PlayerInfo_DAO>(this.SAVE_FILE);
	}

	public override void SetDataToFileFromCloud()
	{
		base.SetDataToFileFromCloud();
		base.SetDataToFile<PlayerInfo_DAO>(this.playerInfoDAO, this.SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		// Passes the field by ref so the loaded record replaces the current one.
		return base.GetDataFromFile<PlayerInfo_DAO>(ref this.playerInfoDAO, this.SAVE_FILE);
	}

	public override void SetPlayerPref()
	{
	}
}
