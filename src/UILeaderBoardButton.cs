using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UILeaderBoardButton : MonoBehaviour
{
	private void Start()
	{
		// The special-challenge button is clickable only once pay_for_view_1 is unlocked or
		// completed; the state is read once at Start.
		if (this.showPlacement == Leaderboard.LeaderboardPlacement.specialChallenge)
		{
			ChallengeState stateChallenge = Global.gameData.GetChallenge(ChallengeID.pay_for_view_1).state;
			Button component = base.GetComponent<Button>();
			component.interactable = (stateChallenge == ChallengeState.Unlocked || stateChallenge == ChallengeState.Completed);
			component.onClick.AddListener(new UnityAction(this.LeaderBoardClick));
			return;
		}
		base.GetComponent<Button>().onClick.AddListener(new UnityAction(this.LeaderBoardClick));
	}

	private void OnEnable()
	{
		// Only challenge-specific buttons track which entry point the player is inside.
		if (!this.genericLeaderBoards)
		{
			ManagerLeaderBoards manager = Global.ManagerLeaderBoards;
			manager.OnInsideChallengeEntryPoint = (Action<ChallengeEntryPointTrigger>)Delegate.Combine(manager.OnInsideChallengeEntryPoint, new Action<ChallengeEntryPointTrigger>(this.OnInsideChallengeEntryPoint));
		}
		Global.ManagerLeaderBoards.OnChallengeStateChanged += this.OnChallangeStateChanged;
	}

	private void OnDisable()
	{
		if (!this.genericLeaderBoards)
		{
			ManagerLeaderBoards manager = Global.ManagerLeaderBoards;
			manager.OnInsideChallengeEntryPoint = (Action<ChallengeEntryPointTrigger>)Delegate.Remove(manager.OnInsideChallengeEntryPoint, new Action<ChallengeEntryPointTrigger>(this.OnInsideChallengeEntryPoint));
		}
		Global.ManagerLeaderBoards.OnChallengeStateChanged -= this.OnChallangeStateChanged;
	}

	private void OnInsideChallengeEntryPoint(ChallengeEntryPointTrigger entryPoint)
	{
		if (entryPoint.ChallengeID == this.currentChallengeID)
		{
			return;
		}
		this.currentChallengeID = entryPoint.ChallengeID;
	}

	private void OnChallangeStateChanged(ChallengeID challengeID, ChallengeState state)
	{
	}

	private void LeaderBoardClick()
	{
		ManagerLeaderBoards managerLeaderBoards = Global.ManagerLeaderBoards;
		if (this.genericLeaderBoards)
		{
			managerLeaderBoards.Load(Leaderboard.LeaderboardPlacement.speedTrap);
		}
		else
		{
			ChallengeInfo challengeInfo;
			// Series seasons always show the first unlocked challenge; otherwise the click does
			// nothing until an entry point has been entered.
			if (Global.gameData.seasonChallenge.season is SeasonSeriesChallenge)
			{
				challengeInfo = Global.gameData.seasonChallenge.season.FirstUnlockedChallenge;
			}
			else
			{
				if (this.currentChallengeID == null)
				{
					return;
				}
				challengeInfo = Global.gameData.GetChallenge(this.currentChallengeID);
			}
			ManagerLeaderBoards managerLeaderBoards2 = managerLeaderBoards;
			ChallengeInfo comp = challengeInfo;
			managerLeaderBoards2.Load(comp);
			Action<Leaderboard.LeaderboardPlacement> onLeaderboardClicked = Global.UIMenuManager.OnLeaderboardClicked;
			if (onLeaderboardClicked != null)
			{
				onLeaderboardClicked(this.showPlacement);
			}
		}
		// Clears the tracked entry point after any click, so the next specific click needs a fresh
		// entry-point event.
		Action<ChallengeEntryPointTrigger> onInsideChallengeEntryPoint = Global.ManagerLeaderBoards.OnInsideChallengeEntryPoint;
		if (onInsideChallengeEntryPoint != null)
		{
			onInsideChallengeEntryPoint(null);
		}
		Action<ChallengeID> onInsideChallengeEntryPointID = Global.ManagerLeaderBoards.OnInsideChallengeEntryPointID;
		if (onInsideChallengeEntryPointID == null)
		{
			return;
		}
		onInsideChallengeEntryPointID(null);
	}

	[Header("Mode Generic")]
	public bool genericLeaderBoards;

	public Leaderboard.LeaderboardPlacement showPlacement;

	private ChallengeID currentChallengeID;
}
