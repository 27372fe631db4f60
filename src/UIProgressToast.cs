using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up that shows a car's unlock progress across distance, blueprints and challenges, and ends
/// with a claim button.
/// </summary>
public class UIProgressToast : AdvancedToast
{
	protected override void PostAwake()
	{
	}

	protected override void PreShow(AdvancedToast.ToastData data)
	{
	}

	protected override void PostShow(AdvancedToast.ToastData data)
	{
	}

	protected override void Hide()
	{
	}

	public void Pressed_Claim()
	{
	}

	private void SetupInAnimation()
	{
	}

	private void LaunchPhase1()
	{
	}

	private void LaunchPhase2()
	{
	}

	private void LaunchPhase3()
	{
	}

	private void LaunchOutAnimation()
	{
	}

	private void SetupRowPhase2(UIProgressToast.RowPhase2 row)
	{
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
	/// Localization key for the distance milestone text. Changing the string breaks the lookup
	/// unless the localization table is changed too.
	/// </summary>
	public const string LOC_KEY_DISTANCE = "str_action_phase_toast_car_phase1_distance";

	public const string LOC_KEY_BLUEPRINT = "str_action_phase_toast_car_phase1_blueprints";

	public const string LOC_KEY_CHALLENGES = "str_action_phase_toast_car_phase1_challenges";

	/// <summary>
	/// Data from the most recent show call; it is replaced on each show.
	/// </summary>
	private UIProgressToast.ProgressToastData currentData;

	public float durationPhase1;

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

	private float currentProgress;

	private float updateDistanceInterval;

	private float etLastDistanceCheck;

	public Sprite imgIconTrial;

	public Sprite imgIconDestruction;

	public Sprite imgIconRadar;

	/// <summary>
	/// Selects which milestone a toast reports. Its values match the three rows held in
	/// ComponentsPhase2.
	/// </summary>
	public enum MilestoneType
	{
		Distance,
		Blueprint,
		Challenge
	}

	public class ProgressToastData : AdvancedToast.ToastData
	{
		public CarID carID;

		public UIProgressToast.MilestoneType milestoneType;

		public int totalMeters;

		/// <summary>
		/// A float, unlike totalMeters, so progress can be partial meters while the total stays
		/// whole.
		/// </summary>
		public float metersProgress;

		public int totalBp;

		public int bpProgress;

		public ChallengeType challengeType;

		public int totalChallenges;

		public int challengeProgress;

		/// <summary>
		/// Set when the mission is complete; it is separate from the three per-milestone counters.
		/// </summary>
		public bool missionComplete;
	}

	/// <summary>
	/// Serializable so the Inspector can assign each row's references.
	/// </summary>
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

		/// <summary>
		/// The completed and not-completed colors come in pairs for the background and the glow.
		/// </summary>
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
