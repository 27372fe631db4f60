using WELDALOR;
using Google.Protobuf;
using System;
using UnityEngine;

namespace Customization
{
	/// <summary>
	/// Singleton that loads, saves, prices and paints each car's customization set.
	/// </summary>
	public class ManagerCustomization : Singleton<ManagerCustomization>, IManagerable
	{
		public bool CoppaDependency { get; set; }

		/// <summary>
		/// Fixed key for a skin built by the player rather than picked from presets.
		/// </summary>
		public const string CUSTOM_SKIN_ID = "CUSTOM_SKIN";

		/// <summary>
		/// Raised with the car id once a set is applied; pendingCarID holds the id while
		/// pendingOnCustomizationSetBroadcast defers the call.
		/// </summary>
		public static Action<CarID> OnCustomizationSet;

		private bool pause;

		/// <summary>
		/// Set when Initialize is asked for before it can run, so the stored callback can be
		/// invoked later.
		/// </summary>
		private bool pendingOnInitialize;

		private Action onInitializeAction;

		private bool pendingOnCustomizationSetBroadcast;

		private CarID pendingCarID;

		public bool initialized { get; set; }

		public bool IsCarOwned(CarStatus car)
		{
			return default(bool);
		}

		public void Restart()
		{
		}

		public bool CanInitialize()
		{
			return default(bool);
		}

		public void Initialize(Action onInitialize)
		{
		}

		public void ApplicationPause()
		{
		}

		public void ApplicationResume()
		{
		}

		private void Update()
		{
		}

		public void LoadAndApplyCarCustomization(CarStatus car, bool dummycar)
		{
		}

		public CarCustomizationSet GetSavedData(CarStatus car)
		{
			return null;
		}

		public void SaveData(CarStatus car, CarCustomizationSet set)
		{
		}

		public void ApplyCustomizationToCar(CarStatus car, CarCustomizationSet set, bool dummyCar)
		{
		}

		/// <summary>
		/// Price of one item of the given module for that car.
		/// </summary>
		public Query.Price GetItemPrice(CarStatus car, CustomizationModule module, string itemID)
		{
			return default(Query.Price);
		}

		public void PaintItem(CarStatus car, CustomizationModule module, string itemID, bool dummyCar)
		{
		}
	}

}
