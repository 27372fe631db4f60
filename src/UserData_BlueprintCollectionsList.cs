using System;
using System.Collections.Generic;

/// <summary>
/// The player's blueprint collection: how many of each blueprint they hold, kept in its file.
/// </summary>
[Serializable]
public class UserData_BlueprintCollectionsList : Data_Persistent
{
	public Dictionary<BlueprintID, int> blueprintID_Single = new Dictionary<BlueprintID, int>();

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		base.SetDataToCloud<Dictionary<BlueprintID, int>>(this.blueprintID_Single, this.SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		return base.GetDataFromFile<Dictionary<BlueprintID, int>>(ref this.blueprintID_Single, this.SAVE_FILE);
	}
}
