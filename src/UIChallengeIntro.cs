/*
 * Shows the challenge intro for a given type, then closes itself after introTime. SetupIntro sets
 * the title, sprite and sound, then restarts one timer coroutine that calls ClosePopup when it
 * ends. Because any earlier timer is stopped first, only one close is ever pending.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Audio.ManagerAudio;

/// <summary>
/// Challenge intro popup: sets title, icon and start sound by type, then runs a coroutine that
/// closes it; the challenge's manager goes on to its start once it is hidden.
/// </summary>
public class UIChallengeIntro : NavPopUp
{
	public override void ConfigurePreShow(Action<NavPopUp> callback)
	{
		// Prepares nothing before showing, so the callback runs at once; a null callback is
		// skipped.
		callback?.Invoke(this);
	}

	public void SetupIntroChallengeType(ChallengeType type)
	{
		this.SetupIntro(type);
	}

	public void SetupIntro(ChallengeType type = ChallengeType.none)
	{
		this.type = type;
		// All four types play the same sound, and they differ only in title and sprite.
		switch (type)
		{
		case ChallengeType.trial:
			this.challengeName.text = LocalizationManager.GetTranslation("TRIAL_SELECT_TITLE");
			this.spChallenge.sprite = this.trialSprite;
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Notification_Progress_IN);
			break;
		case ChallengeType.radar:
			this.challengeName.text = LocalizationManager.GetTranslation("RADAR_SELECT_TITLE");
			this.spChallenge.sprite = this.radarSprite;
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Notification_Progress_IN);
			break;
		case ChallengeType.destruction:
			this.challengeName.text = LocalizationManager.GetTranslation("DESTRUCTION_SELECT_TITLE");
			this.spChallenge.sprite = this.destructionSprite;
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Notification_Progress_IN);
			break;
		case ChallengeType.transporter:
			this.challengeName.text = LocalizationManager.GetTranslation("TRANSPORTER_SELECT_TITLE");
			this.spChallenge.sprite = this.transporterSprite;
			ManagerAudio.Instance.ui_AudioControllerManager.PlayUISoundEffect(UI_SOUND_TYPE.SFX_Notification_Progress_IN);
			break;
		default:
			// none leaves the title and sprite unchanged but still starts the close timer. Any
			// other value throws before the timer starts.
			if (type != ChallengeType.none)
			{
				throw new ArgumentException("");
			}
			break;
		}
		// Stopping the earlier timer keeps repeated setup calls from closing the popup early.
		if (this.closeCoroutine != null)
		{
			base.StopCoroutine(this.closeCoroutine);
			this.closeCoroutine = null;
		}
		this.closeCoroutine = base.StartCoroutine(this.CloseIntroAndOpenPreChallenge());
	}

	public void CloseIntro()
	{
		ClosePopup();
	}

	/// <summary>
	/// The intro stays up for introTime, then closes; the challenge goes on once it is hidden.
	/// </summary>
	private IEnumerator CloseIntroAndOpenPreChallenge()
	{
		yield return new WaitForSeconds(this.introTime);
		// The handle is cleared before closing so that a later SetupIntro does not stop an already
		// finished coroutine.
		this.closeCoroutine = null;
		this.CloseIntro();
	}

	/// <summary>
	/// Time in seconds before the intro closes.
	/// </summary>
	public float introTime = 2f;

	public Image spChallenge;

	public TextMeshProUGUI challengeName;

	public Sprite radarSprite;

	public Sprite destructionSprite;

	public Sprite trialSprite;

	public Sprite transporterSprite;

	private ChallengeType type;

	private Coroutine closeCoroutine;
}
