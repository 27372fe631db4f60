using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGarageCard : MonoBehaviour
{
	public TextMeshProUGUI lbCars;

	/// <summary>
	/// A RectTransform rather than a label, so it can be positioned or resized as well as shown.
	/// </summary>
	public RectTransform warningLabel;

	public void Setup()
	{

	}

	private void OnEnable()
	{

	}

	private void OnDisable()
	{

	}
}
