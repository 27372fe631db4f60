using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One unlock requirement row showing distance, coins, diamonds or blueprints with a pass or unpass
/// checkbox.
/// </summary>
public class UIToUnlockRequirement : MonoBehaviour
{
	public Image spCheckbox;

	public Image spBlueprint;

	public Text lbRequirement;

	public GameObject fbParent;

	public Sprite spCheckboxPass;

	public Sprite spCheckboxUnpass;

	private CarInfo carInfo;

	private RequirementType requirement;

	private void OnEnable()
	{
		if (this.fbParent != null)
		{
			this.fbParent.SetActive(ExtendedData.Instance.HasFacebookDataToDisplay);
		}
	}

	private void OnDisable()
	{
		if (this.fbParent != null)
		{
			this.fbParent.SetActive(false);
		}
	}

	public void Init(CarInfo carInfo, RequirementType type)
	{
		this.carInfo = carInfo;
		this.requirement = type;
		this.fbParent.SetActive(this.fbParent.activeSelf);
		// The row redraws on every language change.
		LocalizedObject.AddOnLocalized(new Action(this.OnLocalized));
		this.OnLocalized();
		this.UpdateUIByDistance();
		this.UpdateUIByBlueprints();
	}

	private void UpdateUIByDistance()
	{
		string text = "";
		int challengeBonus;
		int idealNetProfitPerChallenge = WorldCalculationUtils.GetIdealNetProfitPerChallenge(Settings.Instance.WorldID, out challengeBonus, false);
		switch (this.requirement)
		{
		case RequirementType.DISTANCE:
		{
			this.lbRequirement.alignment = TextAnchor.MiddleCenter;
			this.lbRequirement.verticalOverflow = VerticalWrapMode.Overflow;
			this.lbRequirement.horizontalOverflow = HorizontalWrapMode.Overflow;
			// The distance text is formatted when endless mode is on or the text is numeric; any
			// other text is shown as it is.
			if (SingletonMonoBehaviour<Game>.instance.IsEndlessMode || ulong.TryParse(this.carInfo.DistanceText.text, out ulong num))
			{
				// A farthest value at or above int.MaxValue counts as completed.
				if (SingletonMonoBehaviour<Game>.instance.FarthestValueATM < int.MaxValue)
				{
					bool flag;
					text = UINorthArrowFeedbackText.DistanceModeOrMetricFormatText(this.carInfo.DistanceText.text, out flag, false);
					text = text.Replace(" ", "\t\t");
				}
				else
				{
					text = "COMPLETED";
					this.lbRequirement.fontSize = 20;
					this.lbRequirement.fontStyle = FontStyle.Bold;
				}
			}
			else
			{
				text = this.carInfo.DistanceText.text;
			}
			break;
		}
		case RequirementType.COINS:
			this.lbRequirement.alignment = TextAnchor.MiddleLeft;
			this.lbRequirement.verticalOverflow = VerticalWrapMode.Truncate;
			this.lbRequirement.horizontalOverflow = HorizontalWrapMode.Overflow;
			// The shown coin price is never lower than the ideal net profit per challenge.
			text = Mathf.Max(this.carInfo.CarPrice, idealNetProfitPerChallenge).ToStringIntegerCurrencyPack();
			break;
		case RequirementType.DIAMOND:
			this.lbRequirement.alignment = TextAnchor.MiddleLeft;
			this.lbRequirement.verticalOverflow = VerticalWrapMode.Overflow;
			this.lbRequirement.horizontalOverflow = HorizontalWrapMode.Overflow;
			text = this.carInfo.HardPrice.ToString();
			break;
		}
		this.lbRequirement.text = text;
		bool flag2 = this.carInfo.OfferRequirementPassed(this.requirement);
		if (flag2)
		{
			this.lbRequirement.text = this.lbRequirement.text + "\n\n " + Localization.Instance.Get("UI_VEHICLE_UNLOCKED");
		}
		this.spCheckbox.sprite = (flag2 ? this.spCheckboxPass : this.spCheckboxUnpass);
	}

	private void UpdateUIByBlueprints()
	{
		if (this.requirement != RequirementType.BLUEPRINTS)
		{
			return;
		}
		string text = UiCarUpgradesHelper.CalculateBlueprintsPercentage(this.carInfo.Blueprints, SingletonMonoBehaviour<Game>.instance.TotalBlueprints);
		// The fill is the ratio of blueprints held to blueprints needed; DivideSafeFloat is used
		// because the required count can be zero.
		this.spBlueprint.fillAmount = NumericalUtils.DivideSafeFloat((float)SingletonMonoBehaviour<Game>.instance.TotalBlueprints, (float)this.carInfo.Blueprints);
		this.lbRequirement.text = text;
		bool flag = this.carInfo.OfferRequirementPassed(this.requirement);
		if (flag)
		{
			this.lbRequirement.text = this.lbRequirement.text + "\n\n " + Localization.Instance.Get("UI_VEHICLE_UNLOCKED");
		}
		this.spCheckbox.sprite = (flag ? this.spCheckboxPass : this.spCheckboxUnpass);
	}

	private void OnLocalized()
	{
		// Guards against the callback firing after the UI references are gone.
		if (this.lbRequirement != null && this.spCheckbox != null)
		{
			this.UpdateUIByDistance();
			this.UpdateUIByBlueprints();
		}
	}
}
