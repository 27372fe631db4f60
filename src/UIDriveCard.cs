using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A plain MonoBehaviour, not an economy scroll element like the daily card.
/// </summary>
public class UIDriveCard : MonoBehaviour
{
	/// <summary>
	/// Shows the challenges completed out of all of them.
	/// </summary>
	public void Setup()
	{
		List<ManagerChallengeData.ChallengeStateData> challenges = ManagerChallenges.Instance.GetChallengeData().challengeStates;
		lbChallenges.text = challenges.Count(challenge => challenge.state == ManagerChallengeData.ChallengeState.COMPLETED) + "/" + challenges.Count;
	}

	/// <summary>
	/// Label for the challenge count.
	/// </summary>
	public TextMeshProUGUI lbChallenges;
}
