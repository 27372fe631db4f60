using System;
using System.Collections.Generic;

/// <summary>
/// Holds the state of each challenge (ManagerChallengeData) and raises the completion of a
/// challenge and of a serie.
/// </summary>
public class ManagerChallenges : Singleton<ManagerChallenges>
{
	public static Action<ChallengeID> ChallengeCompleted;
	public static Action<int> SeriesCompleted;

	private readonly ManagerChallengeData challengeData = new ManagerChallengeData();

	public ManagerChallengeData GetChallengeData()
	{
		return challengeData;
	}
}

[Serializable]
public class ManagerChallengeData
{
	public enum ChallengeState
	{
		UNCOMPLETED,
		COMPLETED
	}

	[Serializable]
	public class ChallengeStateData
	{
		public ChallengeID challengeID;
		public ChallengeType challengeType;
		public ChallengeState state;
		public Requirement requirement;
	}

	public List<ChallengeStateData> challengeStates = new List<ChallengeStateData>();
}
