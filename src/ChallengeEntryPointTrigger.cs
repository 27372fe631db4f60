using System;
using System.Collections;
using UnityEngine;

public class ChallengeEntryPointTrigger : MonoBehaviour
{
	public ChallengeID challenge;

	public ChallengeType type;

	public Scenes mapSector;

	public Transform startPoint;

	public Transform finishPoint;

	public float waitToHideToast;

	/// <summary>
	/// Static, so one subscriber list is shared by every trigger in the scene.
	/// </summary>
	public static Action<ChallengeEntryPointTrigger> InsideChallengeEntryPoint;

	/// <summary>
	/// Stored as an int layer index.
	/// </summary>
	private int playerLayer;

	private UIChallengeToast challengePopup;

	/// <summary>
	/// Kept so a pending hide can be stopped if the player comes back before waitToHideToast runs
	/// out.
	/// </summary>
	private Coroutine hidingCoroutine;

	public event Action OnInsideEntryPoint;

	public event Action OnOutsideEntryPoint;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}

	private void OnTriggerExit(Collider other)
	{
	}

	private void ShowToast()
	{
	}

	private void HideToast()
	{
	}

	private IEnumerator LateHideToast()
	{
		return null;
	}

	private void OnDisable()
	{
	}
}
