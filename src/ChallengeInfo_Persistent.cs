using System;

[Serializable]
public class ChallengeInfo_Persistent : Data_Persistent
{
	public ChallengeInfo_DAO challengeInfoDAO;

	/// <summary>
	/// A parameterless constructor is kept alongside the ChallengeID one.
	/// </summary>
	public ChallengeInfo_Persistent()
	{
	}

	/// <summary>
	/// Takes the challenge as an int to match the base override, whereas the constructor takes a
	/// ChallengeID.
	/// </summary>
	public override void Init(int _challengeID)
	{
	}

	public ChallengeInfo_Persistent(ChallengeID _challengeID)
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
