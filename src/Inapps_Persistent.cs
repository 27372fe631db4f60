/*
 * Connects the in-app purchase record to the Data_Persistent save helpers, which write, restore,
 * delete or load it under SAVE_FILE, with the base version running first.
 */
using System;

[Serializable]
public class Inapps_Persistent : Data_Persistent
{
	public Inapps_DAO InappsDAO;

	public Inapps_Persistent()
	{
	}

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		base.SetDataToCloud<Inapps_DAO>(InappsDAO, SAVE_FILE);
	}

	public override void SetDataToFileFromCloud()
	{
		base.SetDataToFileFromCloud();
		base.SetDataToFile<Inapps_DAO>(InappsDAO, SAVE_FILE);
	}

	public override void DeleteFile()
	{
		base.DeleteFile();
		base.DeleteCloudFile<Inapps_DAO>(SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		// The field is passed by ref so loading can replace the record.
		return base.GetDataFromFile<Inapps_DAO>(ref InappsDAO, SAVE_FILE);
	}

	public override void SetPlayerPref()
	{
	}
}
