using System;
using TMPro;
using UnityEngine;

/// <summary>
/// What a car still needs before it is the player's: the distance and the challenges of its price.
/// An owned car needs nothing and hides the panel.
/// </summary>
public class UIGarageRequirements : MonoBehaviour
{
	public TextMeshProUGUI lbDistance;
	public TextMeshProUGUI lbChallenges;

	/// <summary>
	/// Set by the screen that fills the panel once a ready car's requirements are in it.
	/// </summary>
	public bool DataLoaded;

	public void FillRequirements(CarID carID, bool isSelectedCar)
	{
		CarPrice price = Array.Find(ManagerDAO.Instance.carsQuery.carPrices, x => x.car_id == carID);
		bool needed = price != null && !ManagerDAO.Instance.GetCarInfo_Data(carID).owned;
		gameObject.SetActive(needed);
		if (!needed)
			return;

		lbDistance.text = price.GetMetersToUnlock() + " m";
		lbChallenges.text = string.Join(", ", price.challenge_list);
	}
}
