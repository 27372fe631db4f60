/*
 * Connects one challenge's record to the Data_Persistent save helpers, which write, restore,
 * delete or load it under SAVE_FILE. Each override runs the base version first and then handles
 * the record.
 */
using System;

[Serializable]
public class ChallengeInfo_Persistent : Data_Persistent
{
	public ChallengeInfo_DAO challengeInfoDAO;

	public ChallengeInfo_Persistent()
	{
	}

	public override void Init(int _challengeID)
	{
		base.Init(_challengeID);
		// Replaces any existing record with a fresh one that carries only the id, after the base
		// Init has run.
		this.challengeInfoDAO = new ChallengeInfo_DAO
		{
			challengeID = (ChallengeID)_challengeID
		};
	}

	/// <summary>
	/// The parameterless constructor creates no record itself, so one has to come from Init or from
	/// a load.
	/// </summary>
	public ChallengeInfo_Persistent(ChallengeID _challengeID)
	{
		this.Init((int)_challengeID);
	}

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		base.SetDataToCloud<ChallengeInfo_DAO>(this.challengeInfoDAO, this.SAVE_FILE);
	}

	public override void SetDataToFileFromCloud()
	{
		base.SetDataToFileFromCloud();
		base.SetDataToFile<ChallengeInfo_DAO>(this.challengeInfoDAO, this.SAVE_FILE);
	}

	public override void DeleteFile()
	{
		base.DeleteFile();
		base.DeleteCloudFile<ChallengeInfo_DAO>(this.SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		// Passes the field by ref so the base helper can replace it with the loaded record, and
		// returns the helper's result.
		return base.GetDataFromFile<ChallengeInfo_DAO>(ref this.challengeInfoDAO, this.SAVE_FILE);
	}

	public override void SetPlayerPref()
	{
	}
}
