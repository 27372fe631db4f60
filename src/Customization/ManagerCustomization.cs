/*
 * Prices, buys, saves, loads and applies each car's customization. Ids are read from and written
 * to the car's saved record as a CarCustomizationSet and are put on the car through Customizator,
 * and each apply ends by broadcasting the car's id. Initialization waits until the data manager is
 * ready, retrying from Update. Prices come from a tier query read from a JSON resource, and an
 * owned item costs nothing. While the app is paused, the broadcast is held and sent on resume.
 */
using WELDALOR;
using System;
using System.Linq;
using UnityEngine;

namespace Customization
{
	public class ManagerCustomization : Singleton<ManagerCustomization>, IManagerable
	{
		public bool CoppaDependency { get; set; }

		public const string CUSTOM_SKIN_ID = "CUSTOM_SKIN";

		/// <summary>
		/// Raised with the car's id after a set is applied; being static, its listeners are shared
		/// by every instance.
		/// </summary>
		public static Action<CarID> OnCustomizationSet;

		private bool pause;

		/// <summary>
		/// Set when Initialize came too early; Update then retries with the kept callback.
		/// </summary>
		private bool pendingOnInitialize;

		private Action onInitializeAction;

		private bool pendingOnCustomizationSetBroadcast;

		/// <summary>
		/// Only the last car held during a pause is sent on resume; earlier ones are overwritten.
		/// </summary>
		private CarID pendingCarID;

		/// <summary>
		/// The price of each tier (Resources/PersonalizationQuery).
		/// </summary>
		private Query query;

		public bool initialized { get; set; }

		public bool IsCarOwned(CarStatus car)
		{
			return ManagerDAO.Instance.GetCarInfo_Data(car.carID).owned;
		}

		public void Restart()
		{
		}

		public bool CanInitialize()
		{
			return ManagerDAO.Instance.initialized;
		}

		public void Initialize(Action onInitialize)
		{
			if (!CanInitialize())
			{
				pendingOnInitialize = true;
				onInitializeAction = onInitialize;
				return;
			}
			pendingOnInitialize = false;
			// The query must exist before any price is asked, so prices need initialization first.
			query = new Query(JsonUtility.FromJson<EconomyData>(Resources.Load<TextAsset>("PersonalizationQuery").text));
			initialized = true;
			onInitialize?.Invoke();
		}

		public void ApplicationPause()
		{
			pause = true;
		}

		public void ApplicationResume()
		{
			pause = false;
			if (pendingOnCustomizationSetBroadcast)
			{
				// Cleared before invoking so the held broadcast goes out once.
				pendingOnCustomizationSetBroadcast = false;
				OnCustomizationSet?.Invoke(pendingCarID);
			}
		}

		private void Update()
		{
			// Polls each frame until the data manager reports it is initialized.
			if (pendingOnInitialize && CanInitialize())
				Initialize(onInitializeAction);
		}

		/// <summary>
		/// A garage dummy takes the saved set; the car driven takes each saved item through its module's loader, the skin
		/// last.
		/// </summary>
		public void LoadAndApplyCarCustomization(CarStatus car, bool dummycar)
		{
			CarCustomizationSet set = GetSavedData(car);
			// An empty set, all four ids null or empty, leaves the car as it is and sends no
			// broadcast.
			if (set.IsEmpty())
				return;
			if (dummycar)
			{
				ApplyCustomizationToCar(car, set, true);
				return;
			}
			CarInventoryItem sheet = CarInventory.carInventory.GetInventoryItem(car.carID);
			// Each loader reads its id from the car's inventory sheet; an empty id skips that
			// loader.
			foreach (PresetLoader loader in new PresetLoader[] { new BodyColorLoader(), new WheelLoader(), new WheelColorLoader(), new SkinLoader() })
			{
				string presetID = loader.GetSavedItemID(sheet, car);
				if (!string.IsNullOrEmpty(presetID))
					loader.ApplyPreset(presetID, car, PresetDatabase.presetDatabase);
			}
			BroadcastCustomizationSet(car.carID);
		}

		/// <summary>
		/// The car's record holds one id per module.
		/// </summary>
		public CarCustomizationSet GetSavedData(CarStatus car)
		{
			CarInfo_DAO record = ManagerDAO.Instance.GetCarInfo_Data(car.carID);
			CarCustomizationSet set = new CarCustomizationSet();
			set[CustomizationModule.BODY_COLOR] = record.fullBodyPaintID;
			set[CustomizationModule.WHEEL] = record.wheelID;
			set[CustomizationModule.WHEEL_COLOR] = record.wheelPaintID;
			set[CustomizationModule.SKIN] = record.skinID;
			return set;
		}

		public void SaveData(CarStatus car, CarCustomizationSet set)
		{
			CarInfo_DAO record = ManagerDAO.Instance.GetCarInfo_Data(car.carID);
			record.fullBodyPaintID = set[CustomizationModule.BODY_COLOR];
			record.wheelID = set[CustomizationModule.WHEEL];
			record.wheelPaintID = set[CustomizationModule.WHEEL_COLOR];
			record.skinID = set[CustomizationModule.SKIN];
			ManagerDAO.Instance.Save();
			CarInfo_DAO.CarCustomized?.Invoke(car.carID);
		}

		/// <summary>
		/// A skin covers the body, wheel paint and wheel, so it goes on last.
		/// </summary>
		public void ApplyCustomizationToCar(CarStatus car, CarCustomizationSet set, bool dummyCar)
		{
			PresetDatabase database = PresetDatabase.presetDatabase;
			// An empty id leaves that part of the car as it was.
			if (!string.IsNullOrEmpty(set[CustomizationModule.BODY_COLOR]))
				Customizator.ApplyCarPresetToMaterial(database.GetBodyColorByID(set[CustomizationModule.BODY_COLOR]), car);
			if (!string.IsNullOrEmpty(set[CustomizationModule.WHEEL]))
				Customizator.ApplyWheelsOnCar(set[CustomizationModule.WHEEL], car, dummyCar);
			if (!string.IsNullOrEmpty(set[CustomizationModule.WHEEL_COLOR]))
				Customizator.ApplyWheelPresetToMaterial(database.GetWheelColorByID(set[CustomizationModule.WHEEL_COLOR]), car);
			if (!string.IsNullOrEmpty(set[CustomizationModule.SKIN]))
				Customizator.ApplySkinToMaterial(database.GetSkinByID(set[CustomizationModule.SKIN]), car, dummyCar);
			BroadcastCustomizationSet(car.carID);
		}

		/// <summary>
		/// Tells of the set now, or on resume while the game is paused.
		/// </summary>
		private void BroadcastCustomizationSet(CarID carID)
		{
			if (pause)
			{
				pendingCarID = carID;
				pendingOnCustomizationSetBroadcast = true;
			}
			else
				OnCustomizationSet?.Invoke(carID);
		}

		public Query.Price GetItemPrice(CarStatus car, CustomizationModule module, string itemID)
		{
			CarInventoryItem sheet = CarInventory.carInventory.GetInventoryItem(car.carID);
			// Picks the module's item list from the car's inventory sheet; a module that matches
			// none of the first three falls to skins.
			IModule items = module == CustomizationModule.BODY_COLOR ? sheet.bodyModule : module == CustomizationModule.WHEEL ? sheet.wheelModule
				: module == CustomizationModule.WHEEL_COLOR ? (IModule)sheet.wheelColorModule : sheet.skinModule;
			Item item = items.GetItems(PresetDatabase.presetDatabase).Find(entry => entry.PresetID == itemID);
			// An owned item keeps its tier but is typed by_default with no currency amount set, so
			// choosing it again costs nothing.
			if (IsItemOwned(car, module, itemID))
				return new Query.Price { tier = item.tier, type = Query.Type.by_default };
			return query.GetPriceByTier(item.tier);
		}

		/// <summary>
		/// The car's own item, or a skin it bought, is owned.
		/// </summary>
		private bool IsItemOwned(CarStatus car, CustomizationModule module, string itemID)
		{
			CarInfo_DAO record = ManagerDAO.Instance.GetCarInfo_Data(car.carID);
			// Skins keep a list of purchases; for other modules only the id now saved on the car
			// counts as owned.
			return GetSavedData(car)[module] == itemID
				|| (module == CustomizationModule.SKIN && record.purchasedSkins != null && Array.IndexOf(record.purchasedSkins, itemID) != -1);
		}

		/// <summary>
		/// Buys the item for the car (its price taken from the player's currency; too little, or a VIP item, refuses),
		/// saves it as the car's and puts it on (true when the car took it). Another item of another module takes the skin off.
		/// </summary>
		public bool PaintItem(CarStatus car, CustomizationModule module, string itemID, bool dummyCar)
		{
			Query.Price price = GetItemPrice(car, module, itemID);
			PlayerInfo_DAO player = ManagerDAO.Instance.PlayerInfo;
			bool owned = IsItemOwned(car, module, itemID);
			// Example: a price of 300 against 250 currency returns false and changes nothing; a
			// VIP price refuses whatever the currency.
			if (price.type == Query.Type.vip || price.currencyAmount > player.totalCurrency)
			{
				Debug.Log("ManagerCustomization: " + itemID + " not bought for " + car.carID);
				return false;
			}
			// Only an unowned item takes currency and sends an analytics purchase event.
			if (!owned)
			{
				player.totalCurrency -= price.currencyAmount;
				ManagerDAO.Instance.SavePlayerInfo();
				CarInfo_DAO record = ManagerDAO.Instance.GetCarInfo_Data(car.carID);
				if (module == CustomizationModule.SKIN)
					record.purchasedSkins = (record.purchasedSkins ?? new string[0]).Concat(new[] { itemID }).ToArray();
				ManagerAnalytics.Instance.FireCustomization(new PurchaseItem
				{
					carID = car.carID,
					currency = price.currencyAmount,
					paintFinish = module == CustomizationModule.BODY_COLOR ? PresetDatabase.presetDatabase.GetBodyColorByID(itemID).paintFinish : PaintFinish.none,
					currencyType = price.currencyAmount > 0 ? InAppsManager.CurrencyType.currency : InAppsManager.CurrencyType.owned,
					customizationItem = module == CustomizationModule.BODY_COLOR ? CustomizationItem.body : module == CustomizationModule.WHEEL ? CustomizationItem.tire_type
						: module == CustomizationModule.WHEEL_COLOR ? CustomizationItem.tire_color : CustomizationItem.skin,
					itemID = itemID
				});
			}
			CarCustomizationSet set = GetSavedData(car);
			// Choosing a different body paint, wheel or wheel paint clears the skin, since the
			// skin would cover it; choosing the id already saved keeps it.
			if (module != CustomizationModule.SKIN && set[module] != itemID)
				set[CustomizationModule.SKIN] = null;
			set[module] = itemID;
			// Saved first, then applied to the car and broadcast.
			SaveData(car, set);
			ApplyCustomizationToCar(car, set, dummyCar);
			return true;
		}
	}

}
