using TMPro;
using UnityEngine;

/// <summary>
/// The action phase's heads-up display; its countdown label is hidden when the phase's
/// interstitial is cancelled.
/// </summary>
public class ActionPhaseHUD : MonoBehaviour
{
	public TextMeshProUGUI lbCountdown;
}
