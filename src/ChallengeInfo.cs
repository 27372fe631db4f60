using System;

/// <summary>
/// One challenge of the challenge table (Resources/ChallengeQuery.json, the ChallengesIF rows) with
/// its saved record: whether it was completed and its best score.
/// </summary>
[Serializable]
public class ChallengeInfo
{
	public ChallengeID ID;

	public ChallengeType Type;

	public CarID CarReward;

	public int currencyReward;

	public int target;

	public int timer;

	/// <summary>
	/// How near the entry point the player is taken to be at the challenge's start (the table may
	/// give each challenge its own).
	/// </summary>
	public float passWindow = 10f;

	[NonSerialized]
	public ChallengeInfo_Persistent challengePersistentData;

	/// <summary>
	/// Raised when the challenge is open to play again (its completion taken back), and when it is
	/// completed.
	/// </summary>
	[NonSerialized]
	public ChallengeSignal ChallengeActivated = new ChallengeSignal();

	[NonSerialized]
	public ChallengeSignal ChallengeCompleted = new ChallengeSignal();

	public string challengeName
	{
		get { return this.ID.ToString(); }
	}

	public bool IsCompleted
	{
		get { return this.IsComplete(); }
	}

	public bool IsComplete()
	{
		return this.challengePersistentData.challengeInfoDAO.completed;
	}

	/// <summary>
	/// Reads the saved record; with none, a new one (not completed, no score).
	/// </summary>
	public void GetSavedGame()
	{
		this.challengePersistentData = new ChallengeInfo_Persistent(this.ID);
		this.challengePersistentData.GetDataFromFile();
	}
}

public class ChallengeSignal
{
	public event Action on;

	public void Raise()
	{
		this.on?.Invoke();
	}
}
