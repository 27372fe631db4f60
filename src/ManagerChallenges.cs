using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the state of each challenge (ManagerChallengeData) and raises the completion of a
/// challenge and of a serie.
/// </summary>
public class ManagerChallenges : Singleton<ManagerChallenges>
{
	public static Action<ChallengeID> ChallengeCompleted;
	public static Action<int> SeriesCompleted;

	private readonly ManagerChallengeData challengeData = new ManagerChallengeData();

	public ChallengeQuery challengeQuery { get; private set; }

	/// <summary>
	/// Reads the challenge table and each challenge's saved record; each challenge has a state, completed or not.
	/// </summary>
	private void Awake()
	{
		challengeQuery = JsonUtility.FromJson<ChallengeQuery>(Resources.Load<TextAsset>(nameof(ChallengeQuery)).text);
		foreach (ChallengeInfo challenge in challengeQuery.challenges)
		{
			challenge.GetSavedGame();
			challengeData.challengeStates.Add(new ManagerChallengeData.ChallengeStateData { challengeID = challenge.ID, challengeType = challenge.Type,
				state = challenge.IsComplete() ? ManagerChallengeData.ChallengeState.COMPLETED : ManagerChallengeData.ChallengeState.UNCOMPLETED });
		}
	}

	public ManagerChallengeData GetChallengeData()
	{
		return challengeData;
	}

	public ChallengeInfo GetChallenge(ChallengeID challengeID)
	{
		return challengeQuery.GetChallenge(challengeID);
	}

	/// <summary>
	/// Saves a challenge completed (or not); a completed one counts and is told to the cars it
	/// unlocks.
	/// </summary>
	public void SetChallengeCompleted(ChallengeInfo challenge, bool completed = true)
	{
		challenge.challengePersistentData.challengeInfoDAO.completed = completed;
		challenge.challengePersistentData.SetDataToFileAndCloud();
		challengeData.challengeStates.Find(x => x.challengeID == challenge.ID).state = completed ? ManagerChallengeData.ChallengeState.COMPLETED : ManagerChallengeData.ChallengeState.UNCOMPLETED;
		if (!completed)
		{
			challenge.ChallengeActivated.Raise();
			return;
		}
		ChallengeCompleted?.Invoke(challenge.ID);
		challenge.ChallengeCompleted.Raise();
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

	/// <summary>
	/// The challenges completed out of every challenge of the table, as "completed/all".
	/// </summary>
	public string CompletedOfAll()
	{
		return challengeStates.Count(challenge => challenge.state == ChallengeState.COMPLETED) + "/" + ManagerChallenges.Instance.challengeQuery.challenges.Length;
	}
}
