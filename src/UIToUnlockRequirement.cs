/*
 * Shows one unlock requirement of a car as a label and a pass or unpass checkbox, with a fill
 * image for blueprints. Init stores the car and the requirement type, hooks OnLocalized to
 * language changes and redraws. Each redraw runs the distance and currency pass before the
 * blueprint pass, so for blueprints the later pass sets the final label and checkbox.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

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
		}
	}

	/// <summary>
	/// Disabling hides fbParent, and enabling doesn't show it again.
	/// </summary>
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
		LocalizationManager.OnLocalized += this.OnLocalized;
		this.OnLocalized();
		this.UpdateUIByDistance();
		this.UpdateUIByBlueprints();
	}

	private void UpdateUIByDistance()
	{
		string text = "";
		// A blueprints requirement matches neither case, so the label is emptied here and filled
		// in by UpdateUIByBlueprints.
		switch (this.requirement)
		{
		case RequirementType.distance:
		{
			this.lbRequirement.alignment = TextAnchor.MiddleCenter;
			this.lbRequirement.verticalOverflow = VerticalWrapMode.Overflow;
			this.lbRequirement.horizontalOverflow = HorizontalWrapMode.Overflow;
			// The distance is formatted when the car has one (a car that distance unlocks); any other
			// value (-1) is shown as it is.
			if (this.carInfo.meters >= 0)
			{
				// A distance driven at or above int.MaxValue counts as completed.
				if (ManagerDAO.Instance.PlayerInfo.totalMetersDriven < int.MaxValue)
				{
					text = this.carInfo.meters + " m";
					// Example: 5000 gives "5000 m", which then reads 5000, two tabs and m.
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
				text = this.carInfo.meters.ToString();
			}
			break;
		}
		case RequirementType.currency:
			this.lbRequirement.alignment = TextAnchor.MiddleLeft;
			this.lbRequirement.verticalOverflow = VerticalWrapMode.Truncate;
			this.lbRequirement.horizontalOverflow = HorizontalWrapMode.Overflow;
			text = this.carInfo.carPrice.GetCurrencyToUnlock().ToString();
			break;
		}
		this.lbRequirement.text = text;
		// On a passed requirement, a blank line and the translated UI_VEHICLE_UNLOCKED text are
		// appended, and the checkbox shows the pass sprite.
		bool flag2 = this.carInfo.OfferRequirementPassed(this.requirement);
		if (flag2)
		{
			this.lbRequirement.text = this.lbRequirement.text + "\n\n " + LocalizationManager.GetTranslation("UI_VEHICLE_UNLOCKED");
		}
		this.spCheckbox.sprite = (flag2 ? this.spCheckboxPass : this.spCheckboxUnpass);
	}

	private void UpdateUIByBlueprints()
	{
		if (this.requirement != RequirementType.blueprints)
		{
			return;
		}
		string text = UiCarUpgradesHelper.CalculateBlueprintsPercentage(this.carInfo.carPrice.GetBluePrintsToUnlock(), ManagerBlueprint.Instance.GetBlueprintsAmountOwned());
		// The fill is owned over needed. For example, 15 of 30 fills half. Image.fillAmount clamps
		// to 0..1, so any surplus shows as full.
		this.spBlueprint.fillAmount = NumericalUtils.DivideSafeFloat((float)ManagerBlueprint.Instance.GetBlueprintsAmountOwned(), (float)this.carInfo.carPrice.GetBluePrintsToUnlock());
		this.lbRequirement.text = text;
		bool flag = this.carInfo.OfferRequirementPassed(this.requirement);
		if (flag)
		{
			this.lbRequirement.text = this.lbRequirement.text + "\n\n " + LocalizationManager.GetTranslation("UI_VEHICLE_UNLOCKED");
		}
		this.spCheckbox.sprite = (flag ? this.spCheckboxPass : this.spCheckboxUnpass);
	}

	private void OnLocalized()
	{
		// Language changes redraw only while both the label and the checkbox are present.
		if (this.lbRequirement != null && this.spCheckbox != null)
		{
			this.UpdateUIByDistance();
			this.UpdateUIByBlueprints();
		}
	}
}
