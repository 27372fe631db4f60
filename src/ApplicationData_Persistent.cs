/*
 * Persists DAO_ApplicationData through the Data_Persistent base. Each local operation is followed
 * by the matching operation on the cloud copy stored under SAVE_FILE.
 */
using System;

/// <summary>
/// Saves DAO_ApplicationData. The two login-reward fields are what TimeDataInfo reads from the
/// old (Unity 4) PlayerPrefs.
/// </summary>
[Serializable]
public class ApplicationData_Persistent : Data_Persistent
{
	public DAO_ApplicationData applicationDataDAO;

	public string timeHasLoginReward;

	public int timeLoginRelease;

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		// After the base step, the DAO itself, not this wrapper object, goes to the cloud.
		base.SetDataToCloud<DAO_ApplicationData>(this.applicationDataDAO, this.SAVE_FILE);
	}

	public override void SetDataToFileFromCloud()
	{
		base.SetDataToFileFromCloud();
		base.SetDataToFile<DAO_ApplicationData>(this.applicationDataDAO, this.SAVE_FILE);
	}

	public override void DeleteFile()
	{
		base.DeleteFile();
		base.DeleteCloudFile<DAO_ApplicationData>(this.SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		// Fills only applicationDataDAO, by reference. The two login-reward fields are not loaded
		// here.
		return base.GetDataFromFile<DAO_ApplicationData>(ref this.applicationDataDAO, this.SAVE_FILE);
	}
}
