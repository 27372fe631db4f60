using TMPro;
using UnityEngine;

public class UIStarterPackSuggest : MonoBehaviour
{
	/// <summary>
	/// TMP_Text accepts both UI and world-space TextMesh Pro labels.
	/// </summary>
	public TMP_Text lbPrice;

	public TMP_Text lbOldPrice;

	private void OnEnable()
	{

	}

	private void OnDisable()
	{

	}

	private void SetupPrice()
	{

	}

	private void OnScreenShowed(NavScreen screen)
	{

	}
}
