using System;

public static class HelperUtils
{
	/// <summary>
	/// The garage offers the car's pack while the car, sold in a bundle, is not owned.
	/// </summary>
	public static bool ShowGarageCarPackOffer(CarID carID)
	{
		CarPrice price = Array.Find(ManagerDAO.Instance.carsQuery.carPrices, x => x.car_id == carID);
		return price != null && price.insideBundle && !ManagerDAO.Instance.GetCarInfo_Data(carID).owned;
	}
}
