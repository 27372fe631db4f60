using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's button for the shown car: Drive It once the car is owned, Claim while it is ready
/// to claim, and locked (the garage's DriveLocked) otherwise; Buy too while the car can be bought with
/// currency.
/// </summary>
public class UIGarageInteractionBtn : MonoBehaviour
{
	public Button driveItButton;
	public Button claimButton;
	public Button buyButton;
	public float claimAnimationTime = 0.5f;

	private UIGarage garage;

	public void SetButton(UIGarage garage, bool isSelectedCar, bool forceShowCar = false)
	{
		UpdateButtonState(garage);
	}

	public void UpdateButtonState(UIGarage garage)
	{
		this.garage = garage;
		CarInfo car = garage.currentSelectedCar.carInfo;
		driveItButton.gameObject.SetActive(car.IsOwned());
		claimButton.gameObject.SetActive(!car.IsOwned() && car.IsReadyToClaim());
		garage.driveLocked.SetActive(!car.IsOwned() && !car.IsReadyToClaim());
		buyButton.gameObject.SetActive(!car.IsOwned() && !car.IsReadyToClaim() && ManagerCarInfo.Instance.GetOrderedActivesCarInfoList().Contains(car));
	}

	/// <summary>
	/// The claim button is held while it animates, then the car is the player's.
	/// </summary>
	public IEnumerator ClaimCarAnimation()
	{
		claimButton.interactable = false;
		yield return new WaitForSeconds(claimAnimationTime);
		garage.currentSelectedCar.carInfo.UnlockCar();
		CarInfo_DAO.CarClaimed?.Invoke(garage.currentSelectedCar.carID);
		claimButton.interactable = true;
		UpdateButtonState(garage);
	}
}
