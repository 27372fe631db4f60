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
		base.Awake();
		this.initialPanelPositions = Array.ConvertAll(this.contents, content => content.anchoredPosition);
		this._timeToClose = this.timeToClose;
	}

	/// <summary>
	/// Takes a car and one percentage value, with no breakdown by milestone. A car at 100% is
	/// unlocked: the toast congratulates and stays until it is closed or the garage opened;
	/// otherwise it shows the progress and closes by itself.
	/// </summary>
	public void ConfigureToastAndPlay(CarID carID, float percentage)
	{
		this.carID = carID;
		this.spCarThumbnail.texture = ManagerCarInfo.Instance.GetCarInfoByCarID(carID).GetSpriteRenderTexture();
		this.spRadialFill.fillAmount = Mathf.Clamp01(percentage);
		bool unlocked = percentage >= 1f;
		this.lblTitleProgress.alpha = unlocked ? 0f : 1f;
		this.lblTitleCongrats.alpha = unlocked ? 1f : 0f;
		this.timeToClose = unlocked ? 0f : this._timeToClose;
		UINavigationManager.Instance.ShowToast(this);
	}

	protected override void ConfigurePostShow()
	{
		this.inSequence.PlayForward(true, false);
		if (this.spRadialFill.fillAmount >= 1f)
			this.unlockCompleteSequence.PlayForward(true, false);
	}

	protected override void ConfigurePreHide()
	{
		this.RestoreInitialState();
	}

	private void RestoreInitialState()
	{
		for (int i = 0; i < this.contents.Length; i++)
			this.contents[i].anchoredPosition = this.initialPanelPositions[i];
		this.inSequence.ResetBack();
		this.unlockCompleteSequence.ResetBack();
		this.timeToClose = this._timeToClose;
	}

	/// <summary>
	/// The garage opens with the car centred in its carousel.
	/// </summary>
	public void GoToGarage()
	{
		UINavigationManager.Instance.CloseToast(this);
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Garage);
		FindObjectOfType<UIGarageScroll>().SelectScrollItem(this.carID);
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
