using System.Collections.Generic;
using CarStatus;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Customization
{
	/// <summary>
	/// Skins screen for the same three cars: cycles car and skin, showing the skin's identifier.
	/// </summary>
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
				(CarID)this.customizationInventory.GetFirstCar().GetID(),
				(CarID)this.customizationInventory.GetSecondCar().GetID(),
				(CarID)this.customizationInventory.GetThirdCar().GetID()
			};
		}

		private void PrepareScene()
		{
			EnvironmentObject.Clean(EnvironmentObject.Mode.EDITOR);
		}

		private void UpdateCarChange()
		{
			// Clean, load, then skin: ApplySkin reads the car that LoadCar has just set.
			this.CleanScene();
			this.LoadCar();
			this.ApplySkin();
		}

		private void CleanScene()
		{
			GameObjectPooler instance = GameObjectPooler.Instance;
			instance.Clean(typeof(CarID), "", null);
		}

		private void LoadCar()
		{
			this.currentCar = default;
			// Both easter-egg mask objects are hidden on each load so they do not carry over from
			// another car.
			EnvironmentObject.Instance.EasterEggMask2.SetActive(false);
			EnvironmentObject.Instance.EasterEggMask2Outline.SetActive(false);
			this.currentCarCustomizator = this.currentCar.GetComponent<CarReferences>();
			this.currentCarCustomizator.Mode = CustomizationMode.VERIFICATION;
		}

		private void ApplySkin()
		{
			// carIndex picks from carList, so InitData must have run first; the indices stay in
			// 0..2.
			CarID carID = this.carList[this.carIndex];
			this.currentCarCustomizator = this.currentCar.GetComponent<CarReferences>();
			this.currentCarCustomizator.Mode = CustomizationMode.VERIFICATION;
			this.currentCarCustomizator.SkinsCustomization.ApplySkin(this.currentCar, carID, this.skinIndex);
			CarSkin carSkin = EnvironmentObject.Instance.SCRIPTABLE_DATA.GetCarSkin(carID, this.skinIndex);
			// The on-screen name comes from the skin data lookup, not from the applied object.
			this.SkinName.text = carSkin.identifier.ToUpper();
		}

		public void ApplyWheelsOnCar(WheelID wheelID)
		{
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
			// Three skins per car, wrapping 2 -> 0.
			this.skinIndex %= 3;
			this.ApplySkin();
		}

		public void PreviousSkin()
		{
			// Adding 2 then mod 3 steps back one skin: 0 -> 2.
			this.skinIndex += 2;
			this.skinIndex %= 3;
			this.ApplySkin();
		}

		public void GoToPresetsScene()
		{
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

		private CarReferences currentCarCustomizator;

		private CarInventoryItem currentCarProfile;
	}
}
