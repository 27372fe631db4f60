using UnityEngine;

/// <summary>
/// The radar challenge's indicators on the HUD.
/// </summary>
public class UIRadarIndicators : MonoBehaviour
{
	public CrossSectionRadar radar;
}
