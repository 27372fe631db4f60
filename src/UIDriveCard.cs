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
		lbChallenges.text = ManagerChallenges.Instance.GetChallengeData().CompletedOfAll();
	}

	/// <summary>
	/// Label for the challenge count.
	/// </summary>
	public TextMeshProUGUI lbChallenges;
}
