/*
 * Saves the car and shop-item lists by serializing this whole object. Loading copies both lists
 * out of a separately read instance.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CarsInfo_Persistent : Data_Persistent
{
	public List<CarInfo_DAO> carInfoDAOs;

	public List<ShopItem_DAO> shopItemDAOs;

	public override void SetDataToFileAndCloud()
	{
		base.SetDataToFileAndCloud();
		base.SetDataToCloud<CarsInfo_Persistent>(this, this.SAVE_FILE);
	}

	public override bool GetDataFromFile()
	{
		CarsInfo_Persistent saved = null;
		// On a failed load, both lists keep their current values.
		if (!base.GetDataFromFile<CarsInfo_Persistent>(ref saved, this.SAVE_FILE))
			return false;
		this.carInfoDAOs = saved.carInfoDAOs;
		this.shopItemDAOs = saved.shopItemDAOs;
		return true;
	}
}
