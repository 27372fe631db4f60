using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the saved records: the player record, one record per car and per shop item, and the car
/// prices table (Resources/CarsQuery.json). Records are read in Initialize and written by Save.
/// </summary>
public class ManagerDAO : Singleton<ManagerDAO>, IManagerable
{
	public bool CoppaDependency { get; set; }
	public bool initialized { get; set; }

	public PlayerInfo_DAO PlayerInfo { get; private set; }
	public CarsQuery carsQuery { get; private set; }

	PlayerInfo_Persistent playerInfoPersistent = new PlayerInfo_Persistent();
	CarsInfo_Persistent carsInfoPersistent = new CarsInfo_Persistent();

	public bool CanInitialize() { return true; }

	public void Initialize(Action onInitialize = null)
	{
		if (!playerInfoPersistent.GetDataFromFile())
			playerInfoPersistent.playerInfoDAO = new PlayerInfo_DAO { firstSession = true, musicVolume = 1f, SfxVolume = 1f, UiSfxVolume = 1f, GraphicQualitySetting = -1f, currentLanguage = LocalizationManager.Language.NONE };
		PlayerInfo = playerInfoPersistent.playerInfoDAO;

		if (!carsInfoPersistent.GetDataFromFile())
			carsInfoPersistent.carInfoDAOs = new List<CarInfo_DAO>();
		if (carsInfoPersistent.shopItemDAOs == null)
			carsInfoPersistent.shopItemDAOs = new List<ShopItem_DAO>();

		TextAsset prices = Resources.Load<TextAsset>("CarsQuery");
		carsQuery = prices != null ? JsonUtility.FromJson<CarsQuery>(prices.text) : new CarsQuery { carPrices = new CarPrice[0] };

		initialized = true;
		onInitialize?.Invoke();
	}

	/// <summary>
	/// The car's record, made (not owned, nothing claimed) the first time the car is asked for.
	/// </summary>
	public CarInfo_DAO GetCarInfo_Data(CarID carID)
	{
		CarInfo_DAO data = carsInfoPersistent.carInfoDAOs.Find(x => x.carID == carID);
		if (data == null)
		{
			data = new CarInfo_DAO { carID = carID };
			carsInfoPersistent.carInfoDAOs.Add(data);
		}
		return data;
	}

	public ShopItem_DAO GetShopItem(string id)
	{
		ShopItem_DAO item = carsInfoPersistent.shopItemDAOs.Find(x => x.id == id);
		if (item == null)
		{
			item = new ShopItem_DAO { id = id };
			carsInfoPersistent.shopItemDAOs.Add(item);
		}
		return item;
	}

	public void SavePlayerInfo()
	{
		playerInfoPersistent.SetDataToFileAndCloud();
	}

	public void Save()
	{
		SavePlayerInfo();
		carsInfoPersistent.SetDataToFileAndCloud();
	}

	public void Restart() { }

	public void ApplicationPause()
	{
		if (!initialized)
			return;
		PreSaveStage?.Invoke();
		Save();
	}

	/// <summary>
	/// Raised before the game is saved, so that what is counted but not yet handed over is.
	/// </summary>
	public Action PreSaveStage;

	public void ApplicationResume() { }
}
