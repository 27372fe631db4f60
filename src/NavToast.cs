/*
 * Runs a toast's show and hide hooks and its self-closing timer. PostShow marks the toast visible,
 * calls OnScreenShowed and then ConfigurePostShow, and, for a positive timeToClose, starts
 * WaitToClose, which waits and then asks UINavigationManager.Instance to close this toast. PreHide
 * and OnDisable stop any timer still pending.
 */
using System.Collections;
using UnityEngine;

public abstract class NavToast : NavPanel {
	private IEnumerator WaitToClose_Routine;
	private WaitForSeconds waitForSeconds;
	public float timeToClose;
	[SerializeField]
	[HideInInspector]
	public string screenType_readOnly;
	[SerializeField]
	[HideInInspector]
	public int _choiceIndex;
	[SerializeField]
	[HideInInspector]
	public string[] _choices;
	private bool restore_canvasState;
	public bool IsVisible { get; private set; }
	protected abstract void OnScreenShowed();
	protected abstract void OnScreenHidden();
	protected virtual void ConfigurePreShow() {
	}
	protected virtual void ConfigurePostShow() {
	}
	protected virtual void ConfigurePreHide() {
	}
	/// <summary>
	/// The navigation shows a toast in two steps, a frame apart; with a timeToClose it closes
	/// itself after that many seconds.
	/// </summary>
	public void PreShow() {
		ConfigurePreShow();
	}
	public void PostShow() {
		IsVisible = true;
		OnScreenShowed();
		ConfigurePostShow();
		if (timeToClose > 0f) {
			// The wait object is built once and then reused, so the delay stays at the timeToClose
			// value read on the first PostShow.
			waitForSeconds = waitForSeconds ?? new WaitForSeconds(timeToClose);
			WaitToClose_Routine = WaitToClose();
			StartCoroutine(WaitToClose_Routine);
		}
	}
	public void PreHide() {
		// Stopping the timer first keeps it from closing a toast that is already hidden.
		StopWaitToClose();
		ConfigurePreHide();
		IsVisible = false;
		OnScreenHidden();
	}
	protected virtual void OnDisable() {
		StopWaitToClose();
	}
	private void StopWaitToClose() {
		if (WaitToClose_Routine != null)
			StopCoroutine(WaitToClose_Routine);
		WaitToClose_Routine = null;
	}
	private IEnumerator WaitToClose() {
		yield return waitForSeconds;
		WaitToClose_Routine = null;
		UINavigationManager.Instance.CloseToast(this);
	}
}
