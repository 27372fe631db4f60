/*
 * Drives a preview screen that cycles through three cars, body color presets, six wheel types and
 * wheel color presets, showing each choice on a spawned car and in HUD labels and thumbnails.
 * Enabling resets every index, builds the car list, clears any leftover car and spawns the first
 * car; disabling destroys it. No color or wheel preset is applied on spawn. Each public Next or
 * Previous method steps one index with wraparound and reapplies only that part: a car change
 * respawns the model, while color and wheel changes alter the current car through its CarStatus
 * component.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Customization
{
	public class VerifyCustomizationLogic : MonoBehaviour
	{
		private void OnEnable()
		{
			// Order matters: the indices must be zero before LoadCar reads carIndex, and carList
			// must exist before it is indexed.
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
			this.bodyColorIndex = 0;
			this.wheelIndex = 0;
			this.wheelColorIndex = 0;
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
			// Destroys a car still referenced from an earlier enable before a new one is spawned.
			this.CleanScene();
		}

		private void UpdateCarChange()
		{
			// Object.Destroy removes the old car only at the end of the frame, so for that frame
			// both cars sit under the spawn point.
			this.CleanScene();
			this.LoadCar();
		}

		private void UpdateWheelChange()
		{
			this.LoadWheel();
		}

		private void CleanScene()
		{
			if (this.currentCar != null)
				Object.Destroy(this.currentCar);
		}

		private void LoadCar()
		{
			// carIndex stays in 0..2 through the modulo-3 steps, matching the three entries of
			// carList.
			CarID carID = this.carList[this.carIndex];
			this.currentCar = SpawnCar(carID, this.SpawnPoint);
			this.currentCarCustomizator = this.currentCar.GetComponent<CarStatus>();
			this.currentCarProfile = this.customizationInventory.GetInventoryItem(carID);
			this.CarName.text = carID.ToString().ToUpper();
		}

		/// <summary>
		/// The car is a copy of the garage's, at the spawn point.
		/// </summary>
		internal static GameObject SpawnCar(CarID carID, Transform spawnPoint)
		{
			// Finds the scene's GarageDummiesReferences on every call, takes the template for the
			// ID and instantiates it as a child of spawnPoint.
			GameObject car = Object.Instantiate(Object.FindObjectOfType<GarageDummiesReferences>().GetCarStatusByID(carID).gameObject, spawnPoint);
			// Activating the copy makes it visible whether or not the template was active.
			car.SetActive(true);
			return car;
		}

		private void LoadWheel()
		{
			// wheelIndex 0..5 is cast straight to the enum, so the order of the WheelID values
			// decides which wheel each step shows.
			WheelID wheel = (WheelID)this.wheelIndex;
			Customizator.ApplyWheelsOnCar(wheel, this.currentCarCustomizator, true);
			// The wheel object is looked up among the children of the first wheel slot, so that
			// child must be named exactly like the enum value.
			this.currentWheel = this.currentCarCustomizator.references.wheels[0].transform.Find(wheel.ToString()).gameObject;
			this.WheelName.text = wheel.ToString();
		}

		private void ApplyCarColor()
		{
			CarMaterialPreset carMaterialPreset = this.customizationData.colorsFile.bodyColors[this.bodyColorIndex];
			this.ApplyHUDBodyColorPreview(carMaterialPreset);
			Customizator.ApplyCarPresetToMaterial(carMaterialPreset, this.currentCarCustomizator);
		}

		private void ApplyHUDBodyColorPreview(CarMaterialPreset preset)
		{
			// Matte presets switch the thumbnail to its matte sprites.
			this.CarColorThumbnail.SetIsMatteSprites(preset.paintFinish == PaintFinish.Matte);
			this.CarColorThumbnail.SetLayerColor(1, preset.thumbnail.layer1);
			this.CarColorThumbnail.SetLayerColor(2, preset.thumbnail.layer2);
			// Layer 3 is kept only for metallic paint; multiplying a Unity Color by 0 also zeroes
			// its alpha, so for other finishes that layer becomes fully transparent.
			float shineAmount = (preset.paintFinish == PaintFinish.Metallic) ? 1f : 0f;
			this.CarColorThumbnail.SetLayerColor(3, preset.thumbnail.layer3 * shineAmount);
			this.BodyColorName.text = preset.name.ToUpper();
		}

		private void ApplyWheelColor()
		{
			WheelMaterialPreset wheelMaterialPreset = this.customizationData.colorsFile.wheelColors[this.wheelColorIndex];
			this.ApplyHUDWheelColorPreview(wheelMaterialPreset);
			Customizator.ApplyWheelPresetToMaterial(wheelMaterialPreset, this.currentCarCustomizator);
		}

		private void ApplyHUDWheelColorPreview(WheelMaterialPreset preset)
		{
			this.WheelColorThumbnail.SetLayerColor(1, preset.tintR);
			this.WheelColorThumbnail.SetLayerColor(2, preset.tintG);
			this.WheelColorThumbnail.SetLayerColor(3, preset.tintB);
			this.WheelColorName.text = preset.name.ToUpper();
		}

		public void NextCar()
		{
			this.carIndex++;
			// Wraps 2 back to 0.
			this.carIndex %= 3;
			this.UpdateCarChange();
		}

		public void PreviousCar()
		{
			// Adding 2 and taking modulo 3 steps back by one without going negative: 0 becomes 2,
			// 2 becomes 1.
			this.carIndex += 2;
			this.carIndex %= 3;
			this.UpdateCarChange();
		}

		public void NextBodyColor()
		{
			// count is read on each call, so the index wraps at the current length of the preset
			// array; an empty array makes the modulo divide by zero.
			int count = this.customizationData.colorsFile.bodyColors.Length;
			this.bodyColorIndex++;
			this.bodyColorIndex %= count;
			this.ApplyCarColor();
		}

		public void PreviousBodyColor()
		{
			int count = this.customizationData.colorsFile.bodyColors.Length;
			// Adding count - 1 steps back by one: with 4 presets, 0 becomes 3.
			this.bodyColorIndex += count - 1;
			this.bodyColorIndex %= count;
			this.ApplyCarColor();
		}

		public void NextWheel()
		{
			this.wheelIndex++;
			// The index cycles over 0..5, so 5 wraps to 0.
			this.wheelIndex %= 6;
			this.UpdateWheelChange();
		}

		public void PreviousWheel()
		{
			// Adding 5 and taking modulo 6 steps back by one: 0 becomes 5.
			this.wheelIndex += 5;
			this.wheelIndex %= 6;
			this.UpdateWheelChange();
		}

		public void NextWheelColor()
		{
			int count = this.customizationData.colorsFile.wheelColors.Length;
			this.wheelColorIndex++;
			this.wheelColorIndex %= count;
			this.ApplyWheelColor();
		}

		public void PreviousWheelColor()
		{
			int count = this.customizationData.colorsFile.wheelColors.Length;
			this.wheelColorIndex += count - 1;
			this.wheelColorIndex %= count;
			this.ApplyWheelColor();
		}

		public void GoToSkinsScene()
		{
			SceneManager.LoadScene("Skins Scene");
		}

		public Transform SpawnPoint;

		public TextMeshProUGUI CarName;

		public TextMeshProUGUI BodyColorName;

		public TextMeshProUGUI WheelName;

		public TextMeshProUGUI WheelColorName;

		public ColorThumbnail2D CarColorThumbnail;

		public ColorThumbnail2D WheelColorThumbnail;

		[SerializeField]
		private CarInventory customizationInventory;

		[SerializeField]
		private PresetDatabase customizationData;

		/// <summary>
		/// Selection indices, all reset to 0 on enable.
		/// </summary>
		private int carIndex;

		private int bodyColorIndex;

		private int wheelIndex;

		private int wheelColorIndex;

		private List<CarID> carList;

		/// <summary>
		/// Spawned car owned by this component and destroyed by CleanScene.
		/// </summary>
		private GameObject currentCar;

		private GameObject currentWheel;

		/// <summary>
		/// CarStatus of the spawned car, the target of every wheel and color change.
		/// </summary>
		private CarStatus currentCarCustomizator;

		private CarInventoryItem currentCarProfile;
	}
}
