/*
 * Marks a challenge's entry zone. When an object on the Player layer enters, it fills and shows
 * the shared challenge toast and raises both the static and the per-instance entry events. On
 * exit, it raises the exit event and hides the toast after waitToHideToast seconds. If the player
 * comes back before then, ShowToast cancels the hide. Start resolves the layer and the toast, then
 * reports the challenge ID, so OnEntryPointUnlockInit only reaches listeners that subscribed
 * before Start.
 */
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
	/// Because this event is static, one subscriber hears about every entry point the player enters
	/// and receives the trigger itself.
	/// </summary>
	public static Action<ChallengeEntryPointTrigger> InsideChallengeEntryPoint;

	private int playerLayer;

	private UIChallengeToast challengePopup;

	private Coroutine hidingCoroutine;

	public event Action OnInsideEntryPoint;

	public event Action OnOutsideEntryPoint;

	/// <summary>
	/// Raised with the entry point's challenge once the entry point is set up.
	/// </summary>
	public event Action<ChallengeID> OnEntryPointUnlockInit;

	/// <summary>
	/// GetState reports this flag, which stays false until Start has run.
	/// </summary>
	private bool initialized;

	private void Start()
	{
		this.playerLayer = LayerMask.NameToLayer("Player");
		this.challengePopup = UnityEngine.Object.FindObjectOfType<UIChallengeToast>();
		this.initialized = true;
		this.OnEntryPointUnlockInit?.Invoke(this.challenge);
	}

	public bool GetState()
	{
		return this.initialized;
	}

	public ChallengeID ChallengeID
	{
		get { return this.challenge; }
	}

	public ChallengeInfo challengeInfo
	{
		get { return ManagerChallenges.Instance.GetChallenge(this.challenge); }
	}

	public Vector3 GetWorldStartPosition_public()
	{
		return this.startPoint.position;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer != this.playerLayer)
		{
			return;
		}
		this.ShowToast();
		ChallengeEntryPointTrigger.InsideChallengeEntryPoint?.Invoke(this);
		this.OnInsideEntryPoint?.Invoke();
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.layer != this.playerLayer)
		{
			return;
		}
		this.OnOutsideEntryPoint?.Invoke();
		this.hidingCoroutine = base.StartCoroutine(this.LateHideToast());
	}

	private void ShowToast()
	{
		if (this.hidingCoroutine != null)
		{
			base.StopCoroutine(this.hidingCoroutine);
			this.hidingCoroutine = null;
		}
		this.challengePopup.FillInfo(this.challenge);
		this.challengePopup.Show();
	}

	private void HideToast()
	{
		this.challengePopup.Hide();
	}

	private IEnumerator LateHideToast()
	{
		yield return new WaitForSeconds(this.waitToHideToast);
		// Clearing the handle first means a later ShowToast does not try to stop a coroutine that
		// has already finished.
		this.hidingCoroutine = null;
		this.HideToast();
	}

	private void OnDisable()
	{
		// Cancelling the pending hide and hiding at once keeps the toast from lingering after this
		// trigger is disabled.
		if (this.hidingCoroutine != null)
		{
			base.StopCoroutine(this.hidingCoroutine);
			this.hidingCoroutine = null;
		}
		// The check covers a scene with no toast, or OnDisable running before Start has looked one
		// up.
		if (this.challengePopup)
		{
			this.HideToast();
		}
	}
}
