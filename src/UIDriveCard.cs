using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A plain MonoBehaviour, not an economy scroll element like the daily card.
/// </summary>
public class UIDriveCard : MonoBehaviour
{
	public void Setup()
	{
	}

	/// <summary>
	/// Label for the challenge count.
	/// </summary>
	public TextMeshProUGUI lbChallenges;
}
