using System;
using com.ootii.Messages;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Obsolete]
public class UIChallengeUnlockReward : NavPopUp
{
	public void SetupChallengeUnlock(Requirement requirement)
	{
		// Unloads the previous preview by texture name before loading the next one.
		if (this.spCarIconRaw.texture != null)
		{
			Resources.UnloadAsset(this.spCarIconRaw.texture);
		}
		if (!string.IsNullOrEmpty(requirement.GetCarName()))
		{
			// The preview path uses the car name upper-cased with a "_Preview" suffix; if it is
			// not found the image gets no texture.
			Texture2D preview = Resources.Load<Texture2D>("Shop/PerformanceMock/Test/" + requirement.GetCarName().ToUpper() + "_Preview");
			this.spCarIconRaw.texture = preview;
		}
		this.requirements.FillRequirements(requirement.carID, false);
	}

	/// <summary>
	/// This is the win screen of a car unlocked by its challenges (ManagerCarInfo sends
	/// ShowWinScreenChallenge_UCSW with the car).
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		MessageDispatcher.AddListener("ShowWinScreenChallenge_UCSW", new Action<CarID>(this.ShowWinScreen));
	}

	private void OnDestroy()
	{
		MessageDispatcher.RemoveListener("ShowWinScreenChallenge_UCSW", new Action<CarID>(this.ShowWinScreen));
	}

	private void ShowWinScreen(CarID carID)
	{
		this.SetupChallengeUnlock(new ChallengeReq(ChallengeID.none, carID));
		UINavigationManager.Instance.ShowPopUp(this);
	}

	/// <summary>
	/// Once the win screen is closed, the next one shows at once.
	/// </summary>
	public override void ConfigurePostHide(Action<NavPopUp> callback)
	{
		WELDALOR_UIController.Instance.winChallengeActive = false;
		base.ConfigurePostHide(callback);
	}

	public RawImage spCarIconRaw;

	public UIGarageRequirements requirements;
}
