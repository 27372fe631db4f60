/*
 * Plays a three-phase toast showing how far a car has progressed toward being unlocked. PreShow
 * stores the ProgressToastData and prepares phase 1 while the panel is transparent. PostShow fades
 * the panel in, and each step's completion callback starts the next: the circle fills, then the
 * milestone rows appear, then either phase 3 or the fade-out follows. currentData and
 * currentProgress are set before the show and read by the later phases, so PreShow must run before
 * PostShow.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIProgressToast : AdvancedToast
{
	protected override void PostAwake()
	{
		this.mainPanelRt = this.mainPanel.GetComponent<RectTransform>();
		this.rtCarThumbnail = this.imgCarThumbnail.rectTransform;
		// Fixed eases: OutQuad for the fade-in in PostShow and InCubic for the fade-out in
		// LaunchOutAnimation.
		this.inEase = Ease.OutQuad;
		this.outEase = Ease.InCubic;
	}

	protected override void PreShow(AdvancedToast.ToastData data)
	{
		// The cast throws InvalidCastException for any other ToastData subtype; SetupInAnimation
		// reads currentData, so it must be stored first.
		this.currentData = (UIProgressToast.ProgressToastData)data;
		this.SetupInAnimation();
	}

	protected override void PostShow(AdvancedToast.ToastData data)
	{
		// Phase 1 starts only once the 0.25 s fade-in completes, so the circle fill plays on a
		// fully visible panel.
		this.mainPanel.DOFade(1f, 0.25f).SetEase(this.inEase).OnComplete(this.LaunchPhase1);
	}

	/// <summary>
	/// Hands the placement back to the toasts manager.
	/// </summary>
	protected override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// The car is claimed in the garage, which the toast opens on its way out.
	/// </summary>
	public void Pressed_Claim()
	{
		// The fade-out runs as a tween, so Hide is called about 0.25 s after navigation has
		// started.
		this.LaunchOutAnimation();
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.Garage);
	}

	/// <summary>
	/// Phase 1 shows the milestone that moved: its icon, its name and the circle of the car's
	/// progress on it; the other phases wait hidden.
	/// </summary>
	private void SetupInAnimation()
	{
		UIProgressToast.ProgressToastData data = this.currentData;
		// Starts at zero so the PostShow fade runs from fully transparent.
		this.mainPanel.alpha = 0f;
		this.cPhase1.cgMainPanel.alpha = 1f;
		this.cPhase2.cgMainPanel.alpha = 0f;
		this.cPhase3.cgMainPanel.alpha = 0f;
		this.cPhase1.imgIconKm.gameObject.SetActive(data.milestoneType == UIProgressToast.MilestoneType.Distance);
		this.cPhase1.imgIconBp.gameObject.SetActive(data.milestoneType == UIProgressToast.MilestoneType.Blueprint);
		this.cPhase1.imgIconChallenge.gameObject.SetActive(data.milestoneType == UIProgressToast.MilestoneType.Challenge);
		// The sprite is assigned even while the icon is inactive; for challenge types without an
		// icon it becomes null.
		this.cPhase1.imgIconChallenge.sprite = this.GetChallengeSprite(data.challengeType);
		switch (data.milestoneType)
		{
			case UIProgressToast.MilestoneType.Distance:
				this.cPhase1.txtMilestone.text = LocalizationManager.GetTranslation(LOC_KEY_DISTANCE);
				// metersProgress is a float, so this is already float division: 750 of 1000 gives
				// 0.75; a total of 0 or less counts as full.
				this.currentProgress = data.totalMeters > 0 ? data.metersProgress / data.totalMeters : 1f;
				break;
			case UIProgressToast.MilestoneType.Blueprint:
				this.cPhase1.txtMilestone.text = LocalizationManager.GetTranslation(LOC_KEY_BLUEPRINT);
				// The cast avoids integer division: 3 of 5 gives 0.6 rather than 0.
				this.currentProgress = data.totalBp > 0 ? (float)data.bpProgress / data.totalBp : 1f;
				break;
			// Covers Challenge and any other enum value.
			default:
				this.cPhase1.txtMilestone.text = LocalizationManager.GetTranslation(LOC_KEY_CHALLENGES);
				this.currentProgress = data.totalChallenges > 0 ? (float)data.challengeProgress / data.totalChallenges : 1f;
				break;
		}
		// Keeps the fill target within 0..1, so 1200 of 1000 shows a full circle.
		this.currentProgress = Mathf.Clamp01(this.currentProgress);
		// Resets the fill so every show animates from empty.
		this.cPhase1.imgCircleFill.fillAmount = 0f;
	}

	private void LaunchPhase1()
	{
		// Tweens the fill from 0 to currentProgress over durationPhase1 seconds, then chains into
		// phase 2.
		DOTween.To(() => this.cPhase1.imgCircleFill.fillAmount, x => this.cPhase1.imgCircleFill.fillAmount = x, this.currentProgress, this.durationPhase1)
			.OnComplete(this.LaunchPhase2);
	}

	/// <summary>
	/// Phase 2 lists the three milestones with their progress; a complete mission goes on to the
	/// claim button, otherwise the toast leaves.
	/// </summary>
	private void LaunchPhase2()
	{
		this.cPhase1.cgMainPanel.alpha = 0f;
		this.cPhase2.cgMainPanel.alpha = 1f;
		UIProgressToast.ProgressToastData data = this.currentData;
		// Meters are truncated for display, so 750.9 of 1000 reads "750/1000".
		this.cPhase2.rowDistance.txtProgress.text = string.Format("{0}/{1}", (int)data.metersProgress, data.totalMeters);
		this.cPhase2.rowBlueprints.txtProgress.text = string.Format("{0}/{1}", data.bpProgress, data.totalBp);
		this.cPhase2.rowChallenges.txtProgress.text = string.Format("{0}/{1}", data.challengeProgress, data.totalChallenges);
		this.cPhase2.rowChallenges.icon.sprite = this.GetChallengeSprite(data.challengeType);
		// A row counts as complete when progress reaches or passes its total; a total of 0 is
		// always complete.
		this.SetupRowPhase2(this.cPhase2.rowDistance, data.metersProgress >= data.totalMeters);
		this.SetupRowPhase2(this.cPhase2.rowBlueprints, data.bpProgress >= data.totalBp);
		this.SetupRowPhase2(this.cPhase2.rowChallenges, data.challengeProgress >= data.totalChallenges);
		// The explicit TweenCallback gives the conditional operator a type, since two method
		// groups alone have none.
		DOVirtual.DelayedCall(this.durationPhase2, data.missionComplete ? new TweenCallback(this.LaunchPhase3) : this.LaunchOutAnimation);
	}

	private void LaunchPhase3()
	{
		// Unlike phase 2, no timer is scheduled here; in this class, only Pressed_Claim leads out
		// of phase 3.
		this.cPhase2.cgMainPanel.alpha = 0f;
		this.cPhase3.cgMainPanel.alpha = 1f;
	}

	private void LaunchOutAnimation()
	{
		this.outSequence = DOTween.Sequence();
		// Hide is appended after the fade, so the panel is invisible before its placement is
		// handed back.
		this.outSequence.Append(this.mainPanel.DOFade(0f, 0.25f).SetEase(this.outEase));
		this.outSequence.AppendCallback(this.Hide);
	}

	private void SetupRowPhase2(UIProgressToast.RowPhase2 row, bool completed)
	{
		// Only background, glow and check visibility change with completion; text and icon are set
		// by the caller.
		row.imgBackground.color = completed ? this.cPhase2.colorCompleted : this.cPhase2.colorNotCompleted;
		row.imgGlow.color = completed ? this.cPhase2.colorGlowCompleted : this.cPhase2.colorGlowNotCompleted;
		row.cgCheck.alpha = completed ? 1f : 0f;
	}

	private void AddSequencesRowPhase2Completed(UIProgressToast.RowPhase2 row, Sequence sequence)
	{
	}

	protected override void Update()
	{
	}

	/// <summary>
	/// The icon of a challenge's type; other types have none.
	/// </summary>
	private Sprite GetChallengeSprite(ChallengeType challengeID)
	{
		switch (challengeID)
		{
			case ChallengeType.trial: return imgIconTrial;
			case ChallengeType.destruction: return imgIconDestruction;
			case ChallengeType.radar: return imgIconRadar;
			// default(Sprite) is null.
			default: return default(Sprite);
		}
	}

	public void LaunchSound(int sound)
	{
	}

	public UIProgressToast()
	{
	}

	/// <summary>
	/// Translation keys for the phase 1 milestone label, chosen by milestone type in
	/// SetupInAnimation.
	/// </summary>
	public const string LOC_KEY_DISTANCE = "str_action_phase_toast_car_phase1_distance";

	public const string LOC_KEY_BLUEPRINT = "str_action_phase_toast_car_phase1_blueprints";

	public const string LOC_KEY_CHALLENGES = "str_action_phase_toast_car_phase1_challenges";

	private UIProgressToast.ProgressToastData currentData;

	/// <summary>
	/// Seconds the circle takes to fill in phase 1.
	/// </summary>
	public float durationPhase1;

	/// <summary>
	/// Seconds phase 2 is shown before moving to phase 3 or fading out.
	/// </summary>
	public float durationPhase2;

	public CanvasGroup mainPanel;

	private RectTransform mainPanelRt;

	[Header("Car Thumbnail")]
	public Image imgCarThumbnail;

	private RectTransform rtCarThumbnail;

	public UIProgressToast.ComponentsPhase1 cPhase1;

	public UIProgressToast.ComponentsPhase2 cPhase2;

	public UIProgressToast.ComponentsPhase3 cPhase3;

	private Sequence outSequence;

	private Ease inEase;

	private Ease outEase;

	/// <summary>
	/// Phase 1 fill target in 0..1, written by SetupInAnimation and read by LaunchPhase1.
	/// </summary>
	private float currentProgress;

	private float updateDistanceInterval;

	private float etLastDistanceCheck;

	public Sprite imgIconTrial;

	public Sprite imgIconDestruction;

	public Sprite imgIconRadar;

	public enum MilestoneType
	{
		Distance,
		Blueprint,
		Challenge
	}

	/// <summary>
	/// milestoneType selects the milestone shown in phase 1; all three progress/total pairs are
	/// shown in phase 2.
	/// </summary>
	public class ProgressToastData : AdvancedToast.ToastData
	{
		public CarID carID;

		public UIProgressToast.MilestoneType milestoneType;

		public int totalMeters;

		public float metersProgress;

		public int totalBp;

		public int bpProgress;

		public ChallengeType challengeType;

		public int totalChallenges;

		public int challengeProgress;

		/// <summary>
		/// Read as given rather than derived from the totals; true leads to the claim phase.
		/// </summary>
		public bool missionComplete;
	}

	[Serializable]
	public struct RowPhase2
	{
		public RectTransform rtMainPanel;

		public RectTransform rtVisualContent;

		public TextMeshProUGUI txtProgress;

		public Image imgBackground;

		public Image imgGlow;

		public RectTransform imgCheck;

		public CanvasGroup cgCheck;

		public Image icon;
	}

	[Serializable]
	public struct ComponentsPhase2
	{
		public CanvasGroup cgMainPanel;

		public RectTransform rtMainPanel;

		public VerticalLayoutGroup verticalLayout;

		public UIProgressToast.RowPhase2 rowDistance;

		public UIProgressToast.RowPhase2 rowBlueprints;

		public UIProgressToast.RowPhase2 rowChallenges;

		public Color colorCompleted;

		public Color colorNotCompleted;

		public Color colorGlowCompleted;

		public Color colorGlowNotCompleted;
	}

	[Serializable]
	public struct ComponentsPhase1
	{
		public CanvasGroup cgMainPanel;

		public RectTransform rtMainPanel;

		public Image imgIconKm;

		public Image imgIconBp;

		public Image imgIconChallenge;

		public TextMeshProUGUI txtMilestone;

		public Image imgCircleFill;

		public UINumberIncrementEffect txtPercentage;
	}

	[Serializable]
	public struct ComponentsPhase3
	{
		public CanvasGroup cgMainPanel;

		public RectTransform rtMainPanel;

		public RectTransform rtButtonShine;
	}
}
