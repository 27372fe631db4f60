/*
 * Button that opens a leaderboard when clicked. In generic mode it loads the speedTrap placement.
 * Otherwise it tracks the last entry point reported through
 * ChallengeEntryPointTrigger.InsideChallengeEntryPoint and loads that challenge's board.
 * Subscriptions last from OnEnable to OnDisable, while the click listener is added once in Start.
 * After a load, it raises the entry-point event with null, which resets currentChallengeID to none
 * in every non-generic button that is listening.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UILeaderBoardButton : MonoBehaviour
{
	private void Start()
	{
		// Added in Start rather than OnEnable, so disabling and re-enabling the button does not
		// add the listener twice.
		base.GetComponent<Button>().onClick.AddListener(new UnityAction(this.LeaderBoardClick));
	}

	private void OnEnable()
	{
		if (!this.genericLeaderBoards)
		{
			// Only non-generic buttons track entry points.
			ChallengeEntryPointTrigger.InsideChallengeEntryPoint = (Action<ChallengeEntryPointTrigger>)Delegate.Combine(ChallengeEntryPointTrigger.InsideChallengeEntryPoint, new Action<ChallengeEntryPointTrigger>(this.OnInsideChallengeEntryPoint));
		}
		ChallengeInGameManager.ChallangeStateChanged += this.OnChallangeStateChanged;
	}

	private void OnDisable()
	{
		if (!this.genericLeaderBoards)
		{
			ChallengeEntryPointTrigger.InsideChallengeEntryPoint = (Action<ChallengeEntryPointTrigger>)Delegate.Remove(ChallengeEntryPointTrigger.InsideChallengeEntryPoint, new Action<ChallengeEntryPointTrigger>(this.OnInsideChallengeEntryPoint));
		}
		ChallengeInGameManager.ChallangeStateChanged -= this.OnChallangeStateChanged;
	}

	private void OnInsideChallengeEntryPoint(ChallengeEntryPointTrigger entryPoint)
	{
		// A click tells every button null: no entry point is tracked until the next one.
		ChallengeID challengeID = entryPoint ? entryPoint.challenge : ChallengeID.none;
		// Returns early when the reported ID equals the current one.
		if (challengeID == this.currentChallengeID)
		{
			return;
		}
		this.currentChallengeID = challengeID;
	}

	private void OnChallangeStateChanged(ChallengeID challengeID, ChallengeState state)
	{
	}

	private void LeaderBoardClick()
	{
		ManagerSocial managerLeaderBoards = ManagerSocial.Instance;
		if (this.genericLeaderBoards)
		{
			managerLeaderBoards.Load(Leaderboard.LeaderboardPlacement.speedTrap);
		}
		else
		{
			ChallengeInfo challengeInfo;
			// The click does nothing until an entry point has been entered.
			if (this.currentChallengeID == ChallengeID.none)
			{
				return;
			}
			// Loads the board for the challenge of the last tracked entry point.
			challengeInfo = ManagerChallenges.Instance.GetChallenge(this.currentChallengeID);
			ManagerSocial managerLeaderBoards2 = managerLeaderBoards;
			ChallengeInfo comp = challengeInfo;
			managerLeaderBoards2.Load(comp);
		}
		// Copies the delegate to a local before the null check and call.
		Action<ChallengeEntryPointTrigger> onInsideChallengeEntryPoint = ChallengeEntryPointTrigger.InsideChallengeEntryPoint;
		if (onInsideChallengeEntryPoint != null)
		{
			onInsideChallengeEntryPoint(null);
		}
	}

	[Header("Mode Generic")]
	public bool genericLeaderBoards;

	public Leaderboard.LeaderboardPlacement showPlacement;

	private ChallengeID currentChallengeID;
}
