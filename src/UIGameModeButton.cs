using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGameModeButton : MonoBehaviour
{
	/// <summary>
	/// Identifies which mode this button represents; set per instance in the Inspector.
	/// </summary>
	public GameMode gameMode;

	public GameObject lockRoot;

	public TextMeshProUGUI progressLabel;

	public Image button;

	public Material material;

	public void Setup()
	{

	}
}
