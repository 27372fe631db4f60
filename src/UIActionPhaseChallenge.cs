/*
 * In-game HUD for an active challenge. Show and Hide switch the canvas and raycaster and subscribe
 * or unsubscribe to crash-count and radar events, while ConfigureChallenge makes the trial, radar
 * or destruction group visible by challenge type. Update writes the chronometer into the label of
 * whichever trial or destruction group is active. Each radar event raises the radar level, writes
 * a partial reading and restarts the coroutine that hides that reading after
 * TimeToClosePartialRadar. lastHideCall holds the running hide coroutine so a newer reading can
 * stop it.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIActionPhaseChallenge : MonoBehaviour
{
	public bool showed { get; private set; }

	public void Show()
	{
		// A second Show while shown does not subscribe the events a second time; Hide unsubscribes
		// them, so the next Show subscribes again.
		bool flag = this.showed;
		this.lastHideCall = null;
		this.showed = true;
		if (!flag)
		{
			CrashableInGameManager crashableInGameManager = CrashableInGameManager.Instance;
			crashableInGameManager.TotalCrashedChanged = (Action<int>)Delegate.Combine(crashableInGameManager.TotalCrashedChanged, new Action<int>(this.OnTotalCrashedChanged));
			RadarInGameManager radarInGameManager = RadarInGameManager.Instance;
			radarInGameManager.NewRadarTriggered = (Action<float, float, string>)Delegate.Combine(radarInGameManager.NewRadarTriggered, new Action<float, float, string>(this.OnNewRadarTriggered));
			this.SetActiveState(true);
		}
	}

	public void Hide()
	{
		// HidePartialRadar first shows the partial group and then hides it after the delay.
		this.lastHideCall = this.HidePartialRadar();
		this.showed = false;
		CrashableInGameManager crashableInGameManager = CrashableInGameManager.Instance;
		// Delegate.Remove matches a new delegate with the same target and method, so this removes
		// the subscription that Show added.
		crashableInGameManager.TotalCrashedChanged = (Action<int>)Delegate.Remove(crashableInGameManager.TotalCrashedChanged, new Action<int>(this.OnTotalCrashedChanged));
		RadarInGameManager radarInGameManager = RadarInGameManager.Instance;
		radarInGameManager.NewRadarTriggered = (Action<float, float, string>)Delegate.Remove(radarInGameManager.NewRadarTriggered, new Action<float, float, string>(this.OnNewRadarTriggered));
		base.StartCoroutine(this.lastHideCall);
		this.SetActiveState(false);
	}

	private void SetActiveState(bool active)
	{
		this.canvas.gameObject.SetActive(active);
		this.graphicRaycaster.enabled = active;
	}

	public void ConfigureChallenge(ChallengeID challengeID)
	{
		this.challengeInfo = ManagerChallenges.Instance.GetChallenge(challengeID);
		UnityEngine.Debug.Log("[UIActionPhaseChallengeTrial] ConfigureChallenge " + ((challengeID != null) ? challengeID.ToString() : null) + "type: " + this.challengeInfo.Type.ToString());
		// Trial, radar and destruction each select one group. Transporter and any other type leave
		// the groups as they were.
		switch (this.challengeInfo.Type)
		{
		case ChallengeType.trial:
			this.ShowTrial();
			return;
		case ChallengeType.radar:
			this.ShowRadar();
			break;
		case ChallengeType.destruction:
			this.ShowDestruction();
			break;
		case ChallengeType.transporter:
			break;
		default:
			return;
		}
	}

	private void ShowTrial()
	{
		this.trialGroup.SetActive(true);
		this.radarGroup.SetActive(false);
		this.destructionGroup.SetActive(false);
		this.lastHideCall = null;
		this.updateCrono = true;
		// Applying the cleared block drops the per-renderer overrides on the cross-section
		// renderer.
		RadarInGameManager.Instance.CrossSectionPropBlock.Clear();
		RadarInGameManager.Instance.CrossSectionRenderer.SetPropertyBlock(RadarInGameManager.Instance.CrossSectionPropBlock);
	}

	private void ShowDestruction()
	{
		// Resets every crashable's per-renderer overrides before the challenge starts.
		for (int i = 0; i < CrashableInGameManager.Instance.crashables.Length; i++)
		{
			CrashableInGameManager.Instance.crashables[i].CrashablePropBlock.Clear();
			CrashableInGameManager.Instance.crashables[i].CrashableRenderer.SetPropertyBlock(CrashableInGameManager.Instance.crashables[i].CrashablePropBlock);
		}
		this.trialGroup.SetActive(false);
		this.radarGroup.SetActive(false);
		this.destructionGroup.SetActive(true);
		this.lastHideCall = null;
		this.updateCrono = true;
		// Invokes the manager's delegate directly to push the current count to the label. It needs
		// a subscriber, such as OnTotalCrashedChanged after Show, or the call throws.
		CrashableInGameManager.Instance.TotalCrashedChanged(CrashableInGameManager.Instance.TotalCrashed);
	}

	private void ShowRadar()
	{
		UIRadarIndicators indicators = UnityEngine.Object.FindObjectOfType<UIRadarIndicators>();
		// The radar level restarts at 1, and each radar event then adds one.
		RadarInGameManager.Instance.currentRadarLevel = 1;
		CrossSectionRadar radar = indicators.radar;
		if (radar != null)
		{
			radar.OnNewRadarLevel(RadarInGameManager.Instance.currentRadarLevel);
		}
		this.trialGroup.SetActive(false);
		this.radarGroup.SetActive(true);
		this.destructionGroup.SetActive(false);
		this.lastHideCall = null;
	}

	private void Update()
	{
		if (this.updateCrono)
		{
			if (ChallengeInGameManager.Instance.chronometer != null)
			{
				float elapsedTime = ChallengeInGameManager.Instance.chronometer.GetElapsedTime();
				// Converts elapsed seconds to milliseconds and keeps only minutes, seconds and
				// milliseconds. For example, 75.5 s shows "01:15.500", and 3700 s shows
				// "01:40.000" because hours are dropped.
				TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, (int)(elapsedTime * 1000f));
				TextMeshProUGUI textMeshProUGUI;
				if (this.trialGroup.activeSelf)
				{
					textMeshProUGUI = this.lbTrialCrono;
				}
				else
				{
					// When the radar group is active, no chronometer label is written.
					if (!this.destructionGroup.activeSelf)
					{
						return;
					}
					textMeshProUGUI = this.lbCrashableCrono;
				}
				textMeshProUGUI.text = string.Format("{0:D2}:{1:D2}.{2:D3}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			}
		}
	}

	private void OnTotalCrashedChanged(int totalCrashed)
	{
		// Shows crashed over total after the sprite tag, such as "3/10".
		this.lbTotalCrashables.text = string.Format("<sprite=\"SpriteAtlas\" index=6 color=#FFC400> {0}/{1}", totalCrashed, CrashableInGameManager.Instance.TotalCrashables);
	}

	private void OnNewRadarTriggered(float totalSpeed, float radarSpeed, string radarName)
	{
		UIRadarIndicators indicators = UnityEngine.Object.FindObjectOfType<UIRadarIndicators>();
		RadarInGameManager radarInGameManager = RadarInGameManager.Instance;
		radarInGameManager.currentRadarLevel += 1;
		CrossSectionRadar radar = indicators.radar;
		if (radar != null)
		{
			radar.OnNewRadarLevel(RadarInGameManager.Instance.currentRadarLevel);
		}
		TextMeshProUGUI textMeshProUGUI = this.lbPartial_radar;
		string format = "+ {0:0} km/h, {1}";
		// The speed is truncated and passed as a string, so {0:0} does no numeric formatting; 87.9
		// shows as "+ 87 km/h, name".
		int num = (int)radarSpeed;
		textMeshProUGUI.text = string.Format(format, num.ToString(), radarName);
		// While shown, the earlier hide is stopped so it cannot cut the new reading short.
		if (this.showed)
		{
			if (this.lastHideCall != null)
			{
				base.StopCoroutine(this.lastHideCall);
			}
			this.lastHideCall = this.HidePartialRadar();
			base.StartCoroutine(this.lastHideCall);
		}
	}

	/// <summary>
	/// The partial radar reading stays up for TimeToClosePartialRadar.
	/// </summary>
	private IEnumerator HidePartialRadar()
	{
		this.partialRadarGroup.SetActive(true);
		yield return new WaitForSeconds(this.TimeToClosePartialRadar);
		this.partialRadarGroup.SetActive(false);
	}

	public Canvas canvas;

	public GraphicRaycaster graphicRaycaster;

	public GameObject trialGroup;

	public GameObject radarGroup;

	public GameObject destructionGroup;

	public GameObject counterKM;

	/// <summary>
	/// Only ever set to true in this class, by ShowTrial and ShowDestruction.
	/// </summary>
	private bool updateCrono;

	private TrialInGameManager trialInGameManager;

	[Header("Trial")]
	public TextMeshProUGUI lbTrialCrono;

	private CrashableInGameManager crashableInGameManager;

	[Header("Crashable")]
	public TextMeshProUGUI lbCrashableCrono;

	public TextMeshProUGUI lbTotalCrashables;

	private RadarInGameManager radarInGameManager;

	[Header("Radar Challenge")]
	public TextMeshProUGUI lbTotal_radar;

	public TextMeshProUGUI lbPartial_radar;

	public GameObject partialRadarGroup;

	public float TimeToClosePartialRadar;

	private ChallengeInfo challengeInfo;

	private const string CRASHABLE_FORMAT = "<sprite=\"SpriteAtlas\" index=6 color=#FFC400> {0}/{1}";

	/// <summary>
	/// Holds the current hide coroutine; Show and the Show* methods reset it to null.
	/// </summary>
	private IEnumerator lastHideCall;
}
