/*
 * Follows the same preview pattern as the presets screen, but cycles three cars and three skins
 * per car. It reuses VerifyCustomizationLogic.SpawnCar to copy the garage car, reads the car's
 * inventory profile to find its skin IDs, and applies the chosen skin through Customizator. A car
 * change destroys the old car, spawns the new one and reapplies the skin at the current skinIndex,
 * while enabling spawns the first car without applying any skin.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Customization
{
	public class VerifyCustomizationLogicSkins : MonoBehaviour
	{
		private void OnEnable()
		{
			this.ResetState();
			this.InitData();
			this.PrepareScene();
			this.LoadCar();
		}

		private void OnDisable()
		{
			this.CleanScene();
		}

		private void ResetState()
		{
			this.carIndex = 0;
			this.skinIndex = 0;
		}

		private void InitData()
		{
			this.carList = new List<CarID>
			{
				(CarID)this.customizationInventory.GetCarList()[0],
				(CarID)this.customizationInventory.GetCarList()[1],
				(CarID)this.customizationInventory.GetCarList()[2]
			};
		}

		private void PrepareScene()
		{
			this.CleanScene();
		}

		private void UpdateCarChange()
		{
			this.CleanScene();
			this.LoadCar();
			// skinIndex is not reset, so the new car gets the skin at the same position in its own
			// list; this needs currentCarProfile, which LoadCar sets just before.
			this.ApplySkin();
		}

		private void CleanScene()
		{
			if (this.currentCar != null)
				Object.Destroy(this.currentCar);
		}

		private void LoadCar()
		{
			CarID carID = this.carList[this.carIndex];
			this.currentCar = VerifyCustomizationLogic.SpawnCar(carID, this.SpawnPoint);
			this.currentCarCustomizator = this.currentCar.GetComponent<CarStatus>();
			this.currentCarProfile = this.customizationInventory.GetInventoryItem(carID);
			this.CarName.text = carID.ToString().ToUpper();
		}

		private void ApplySkin()
		{
			CarID carID = this.carList[this.carIndex];
			// skinIndex picks an item ID from the current car's skin module, and that ID is
			// resolved to a preset in the database; the index ranges over 0..2.
			SkinPreset carSkin = this.customizationData.GetSkinByID(this.currentCarProfile.skinModule.GetItemIDs()[this.skinIndex]);
			Customizator.ApplySkinToMaterial(carSkin, this.currentCarCustomizator, true);
			this.SkinName.text = carSkin.name.ToUpper();
		}

		public void ApplyWheelsOnCar(WheelID wheelID)
		{
			Customizator.ApplyWheelsOnCar(wheelID, this.currentCarCustomizator, true);
		}

		public void NextCar()
		{
			this.carIndex++;
			this.carIndex %= 3;
			this.UpdateCarChange();
		}

		public void PreviousCar()
		{
			this.carIndex += 2;
			this.carIndex %= 3;
			this.UpdateCarChange();
		}

		public void NextSkin()
		{
			this.skinIndex++;
			// Cycles over three skins: 2 wraps to 0.
			this.skinIndex %= 3;
			this.ApplySkin();
		}

		public void PreviousSkin()
		{
			// Adding 2 and taking modulo 3 steps back by one: 0 becomes 2.
			this.skinIndex += 2;
			this.skinIndex %= 3;
			this.ApplySkin();
		}

		public void GoToPresetsScene()
		{
			// Loads the presets screen by scene name, so the name must match a scene in the build.
			SceneManager.LoadScene("Presets Scene");
		}

		public Transform SpawnPoint;

		public TextMeshProUGUI CarName;

		public TextMeshProUGUI SkinName;

		[SerializeField]
		private CarInventory customizationInventory;

		[SerializeField]
		private PresetDatabase customizationData;

		private int carIndex;

		private int skinIndex;

		private List<CarID> carList;

		private GameObject currentCar;

		private GameObject currentWheel;

		private CarStatus currentCarCustomizator;

		private CarInventoryItem currentCarProfile;
	}
}
