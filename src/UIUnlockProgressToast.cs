using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept only for compatibility. The Obsolete attribute makes the compiler warn wherever this type
/// is still used.
/// </summary>
[Obsolete("Use UIProgressToast")]
public class UIUnlockProgressToast : NavToast
{
	protected override void Awake()
	{
	}

	/// <summary>
	/// Takes a car and one percentage value, with no breakdown by milestone.
	/// </summary>
	public void ConfigureToastAndPlay(CarID carID, float percentage)
	{
	}

	protected override void ConfigurePostShow()
	{
	}

	protected override void ConfigurePreHide()
	{
	}

	private void RestoreInitialState()
	{
	}

	public void GoToGarage()
	{
	}

	public void LaunchSound(int sound)
	{
	}

	protected override void OnScreenShowed()
	{
	}

	protected override void OnScreenHidden()
	{
	}

	public UIUnlockProgressToast()
	{
	}

	public AimSequence inSequence;

	public AimSequence unlockCompleteSequence;

	public RectTransform[] contents;

	public Image spRadialFill;

	public RawImage spCarThumbnail;

	public UINumberIncrementEffect lblPercentage;

	public CanvasGroup lblTitleProgress;

	public CanvasGroup lblTitleCongrats;

	/// <summary>
	/// Panel positions stored so that RestoreInitialState can put the contents back after they have
	/// been animated.
	/// </summary>
	private Vector2[] initialPanelPositions;

	private CarID carID;

	private float _timeToClose;
}

public class UIGameLogic : UIMainLogic
{
	protected override void SetupAdsOnAwake()
	{
	}

	private void Start()
	{
	}

	/// <summary>
	/// As written, this returns null. Passing it to StartCoroutine would therefore not yield a
	/// running coroutine.
	/// </summary>
	private IEnumerator EnableUserInput()
	{
		return null;
	}

	public UIGameLogic()
	{
	}
}
