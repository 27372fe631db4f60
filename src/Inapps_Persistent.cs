using System;

[Serializable]
public class Inapps_Persistent : Data_Persistent
{
	/// <summary>
	/// The subscription record that these Data_Persistent overrides handle.
	/// </summary>
	public Inapps_DAO InappsDAO;

	public Inapps_Persistent()
	{
	}

	public override void SetDataToFileAndCloud()
	{
	}

	public override void SetDataToFileFromCloud()
	{
	}

	public override void DeleteFile()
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
