using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Challenge intro popup: sets title, icon and start sound by type, then runs a coroutine that
/// closes it and opens the pre-challenge step.
/// </summary>
public class UIChallengeIntro : NavPopUp
{
	public override void ConfigurePreShow(Action<NavPopUp> callback)
	{
	}

	public void SetupIntroChallengeType(ChallengeType type)
	{
		this.SetupIntro(type);
	}

	public void SetupIntro(ChallengeType type = ChallengeType.none)
	{
		this.type = type;
		switch (type)
		{
		case ChallengeType.trial:
			this.challengeName.text = FunctionsFromRepo.Translates(GameConstants.Challenges.TRIAL_SELECT_TITLE);
			this.spChallenge.sprite = this.trialSprite;
			ObjectHolder.Instance.PlaySoundAndDefault("sfx_challenge_trial_start", SoundDesignDefinition.Tags.sfx_tribunal, ObjectHolder.AutoDefaultTimeout.NO_TIMEOUT);
			break;
		case ChallengeType.radar:
			this.challengeName.text = FunctionsFromRepo.Translates(GameConstants.Challenges.RADAR_SELECT_TITLE);
			this.spChallenge.sprite = this.radarSprite;
			ObjectHolder.Instance.PlaySoundAndDefault("sfx_challenge_select", SoundDesignDefinition.Tags.sfx_tribunal, ObjectHolder.AutoDefaultTimeout.TIMEOUT);
			break;
		case ChallengeType.destruction:
			this.challengeName.text = FunctionsFromRepo.Translates(GameConstants.Challenges.DESTRUCTION_SELECT_TITLE);
			this.spChallenge.sprite = this.destructionSprite;
			ObjectHolder.Instance.PlaySoundAndDefault("sfx_challenge_destruction_start", SoundDesignDefinition.Tags.sfx_tribunal, ObjectHolder.AutoDefaultTimeout.NO_TIMEOUT);
			break;
		case ChallengeType.transporter:
			this.challengeName.text = FunctionsFromRepo.Translates(GameConstants.Challenges.TRANSPORTER_SELECT_TITLE);
			this.spChallenge.sprite = this.transporterSprite;
			ObjectHolder.Instance.PlaySoundAndDefault("sfx_challenge_select", SoundDesignDefinition.Tags.sfx_tribunal, ObjectHolder.AutoDefaultTimeout.TIMEOUT);
			break;
		default:
			// None is allowed and leaves the text and sprite as they were; any other unlisted type
			// throws.
			if (type != ChallengeType.none)
			{
				throw new ArgumentException("");
			}
			break;
		}
		// Stops a running close coroutine so repeated setup does not close the popup twice.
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

	public Image spChallenge;

	public TextMeshProUGUI challengeName;

	public Sprite radarSprite;

	public Sprite destructionSprite;

	public Sprite trialSprite;

	public Sprite transporterSprite;

	private ChallengeType type;

	private Coroutine closeCoroutine;
}
