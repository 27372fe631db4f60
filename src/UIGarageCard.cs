using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIGarageCard : MonoBehaviour
{
	public TextMeshProUGUI lbCars;

	/// <summary>
	/// A RectTransform rather than a label, so it can be positioned or resized as well as shown.
	/// </summary>
	public RectTransform warningLabel;

	/// <summary>
	/// The menu's garage card: cars owned over the cars that distance unlocks, and the warning while a
	/// car waits to be claimed.
	/// </summary>
	public void Setup()
	{
		ManagerCarInfo cars = ManagerCarInfo.Instance;
		this.lbCars.text = string.Format("{0}/{1}", cars.GetNumOfCarsUnlockeds(), cars.GetTotalNumOfFreeRoamCars());
		this.warningLabel.gameObject.SetActive(cars.HasCarsToClaim());
	}

	private void OnEnable()
	{
		CarInfo_DAO.CarOwned += OnCarChanged;
		CarInfo_DAO.CarReadyToUnlockChanged += OnCarReadyToUnlockChanged;
	}

	private void OnDisable()
	{
		CarInfo_DAO.CarOwned -= OnCarChanged;
		CarInfo_DAO.CarReadyToUnlockChanged -= OnCarReadyToUnlockChanged;
	}

	private void OnCarChanged(CarID carID) => Setup();

	private void OnCarReadyToUnlockChanged(CarID carID, CarInfo_DAO.UnlockReason reason, bool ready) => Setup();
}
