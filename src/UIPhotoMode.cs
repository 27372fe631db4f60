using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Photo mode: builds a photo copy of the active car, changes the time of day and captures a
/// 1920x1080 shot to share.
/// </summary>
public class UIPhotoMode : NavScreen
{
	public GameObject photoModePrefab;

	private GameObject photoModeGameObjectInstance;

	public GameObject photoModeCreation;

	public GameObject addsGroup;

	public TextMeshProUGUI shareText;

	public Slider timeSlider;

	public TextMeshProUGUI hourText;

	public Button repairButton;

	private float actualDayNightTime;

	private string filePath;

	public override void ConfigureTopBars()
	{
		topBars = new NavTopBar[0];
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		if (!string.IsNullOrEmpty(SingletonMonoBehaviour<Game>.instance.AddressablesInGameAds))
		{
			UIAdsManagerEditor.InstantiateInsideGroup(this.addsGroup, SingletonMonoBehaviour<Game>.instance.AddressablesInGameAds);
		}
		SingletonMonoBehaviour<LoadingScreenManager>.instance.EnableLoadingForThreeSeconds();
		SingletonMonoBehaviour<PersistentNavbar>.PersistentInstance.Hide();
		// A leftover instance from an earlier show is destroyed before a new one is made.
		if (this.photoModeGameObjectInstance != null)
		{
			UnityUtils.DestroyObject(this.photoModeGameObjectInstance);
		}
		if (Settings.Instance.WorldID == 1)
		{
			this.shareText.text = Localization.Instance.Get("UI_SHARE_PROFILE_OFFLINE");
		}
		City cachedInstance = SpawnablePoolingKeeper.GetCachedInstance<City>(false, false);
		// The block snapshot is taken only when SaveData is exactly a CitySaveData; subclasses get
		// null.
		CitySaveData citySaveData = (cachedInstance.SaveData.GetType() == typeof(CitySaveData)) ? ((CitySaveData)cachedInstance.SaveData) : null;
		if (citySaveData != null)
		{
			citySaveData.internalBlocks.Clear();
			ICollection<ProperData> values = AbstractBlock<Rect, Vector3>.Instances.Values;
			foreach (ProperData properData in values)
			{
				City.BlockData item = new City.BlockData(properData);
				citySaveData.internalBlocks.Enqueue(item);
			}
		}
		// The live car position is used only when there is save data; otherwise the city start
		// point is used.
		Vector3 playerPosition = ((citySaveData == null) ? cachedInstance.PlayerStartPoint : SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.transform.position);
		Transform transform = GameObject.Find("TimeSystem").transform.Find("DirectionalLight_Basic");
		// The current light angle is kept so ConfigurePreHide can put it back.
		this.actualDayNightTime = transform.eulerAngles.x;
		this.timeSlider.value = (transform.eulerAngles.x - 360f) / 360f;
		// Repair runs before the photo car is cloned, so the copy carries the repaired items.
		this.RepairClick();
		this.photoModeGameObjectInstance = UnityEngine.Object.Instantiate<GameObject>(this.photoModePrefab, this.photoModeCreation.transform, false);
		this.photoModeGameObjectInstance.SetActive(true);
		this.photoModeCreation.SetActive(true);
		PhotoMode componentInChildren = this.photoModeGameObjectInstance.GetComponentInChildren<PhotoMode>();
		componentInChildren.spawn_on_air = true;
		componentInChildren.SetSpawnPoint(SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.transform, playerPosition, SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.transform.forward);
		Pooling component = this.photoModeGameObjectInstance.GetComponent<Pooling>();
		// The pool clones the active car, which is then hidden so only the photo copy is seen.
		component.objectPrefab = SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.gameObject;
		component.Restart(false);
		SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.gameObject.SetActive(false);
		NavScreen.AddHideCallback(callback);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		// The time of day saved on show is restored before the car is shown again.
		this.ChangeTime(this.actualDayNightTime);
		if (this.photoModeGameObjectInstance != null)
		{
			UnityUtils.DestroyObject(this.photoModeGameObjectInstance);
		}
		SingletonMonoBehaviour<LoadingScreenManager>.instance.EnableLoadingForThreeSeconds();
		CarController activeCarInstance = SingletonMonoBehaviour<Game>.instance.ActiveCarInstance;
		if (activeCarInstance != null)
		{
			activeCarInstance.gameObject.SetActive(true);
		}
		else
		{
			iLogger logger = iLoggerManager.GameLogic;
			logger.LogError("UIPhotoMode", "[Centralize Car Instances] activeCarInstance is null! - Instance might have been destroyed incorrectly!", new Func<string>(Utils.GetStackTrace));
		}
		SingletonMonoBehaviour<PersistentNavbar>.PersistentInstance.Show();
		NavScreen.AddHideCallback(callback);
	}

	public void ChangeTime(float time)
	{
		SingletonMonoBehaviour<Game>.instance.ShopInstance.SetMapHour(Mathf.RoundToInt(time));
	}

	/// <summary>
	/// Equips every upgrade whose ID contains the fix-up ID, case-insensitive, with the first skin
	/// index found for the equipped car, or 0 when there is none. The button is then disabled.
	/// </summary>
	public void RepairClick()
	{
		List<ShopItem> allItems = SingletonMonoBehaviour<Game>.instance.ShopInstance.GetAllItems(ShopItemCategory.Upgrades);
		string text = "zaldenex_fixup_01";
		foreach (ShopItem shopItem in allItems)
		{
			if (shopItem.ID.ToLower().Contains(text.ToLower()))
			{
				ShopManager instance = SingletonMonoBehaviour<Game>.instance.ShopInstance;
				CarID car = instance.EquippedCar;
				int num = 0;
				foreach (CarUpgradesInfo carUpgradesInfo in SingletonMonoBehaviour<Game>.instance.ShopInstance.upgradesCatalog.GetUpgradesForCar(instance.EquippedCar))
				{
					if (carUpgradesInfo is CarUpgradeSkinInfo)
					{
						num = UiCarUpgradesHelper.GetCarUpgradeSkinIndex((CarUpgradeSkinInfo)carUpgradesInfo);
						break;
					}
				}
				instance.EquipItem(shopItem, true, car, num, 0);
			}
		}
		this.repairButton.interactable = false;
	}

	public void ShareClick()
	{
		base.StartCoroutine(this._ShareClick());
	}

	private IEnumerator _ShareClick()
	{
		// Waits for the end of the frame so rendering and reading pixels happen after the frame is
		// drawn.
		yield return new WaitForEndOfFrame();
		Camera photoCamera = this.photoModeGameObjectInstance.GetComponentInChildren<SetCameraBlender>().camPhotoMode;
		photoCamera.enabled = true;
		// The hidden car is shown only for the capture and hidden again afterwards.
		SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.gameObject.SetActive(true);
		RenderTexture currentRenderTexture = photoCamera.targetTexture;
		RenderTexture screenRenderTexture = new RenderTexture(1920, 1080, 24);
		screenRenderTexture.useMipMap = true;
		screenRenderTexture.autoGenerateMips = true;
		photoCamera.targetTexture = screenRenderTexture;
		photoCamera.Render();
		RenderTexture.active = screenRenderTexture;
		Texture2D screenTexture = new Texture2D(1920, 1080, TextureFormat.RGB24, false);
		screenTexture.ReadPixels(new Rect(0f, 0f, (float)screenTexture.width, (float)screenTexture.height), 0, 0);
		screenTexture.Apply();
		// The camera's own target and the active render texture are put back before the temporary
		// texture is destroyed.
		photoCamera.targetTexture = currentRenderTexture;
		RenderTexture.active = currentRenderTexture;
		UnityEngine.Object.Destroy(screenRenderTexture);
		byte[] imageContent = screenTexture.EncodeToJPG();
		this.filePath = Path.Combine(Application.persistentDataPath, "screenshot.jpg");
		// Each capture overwrites the same screenshot.jpg.
		iFileHandler.WriteFile(this.filePath, imageContent, true);
		photoCamera.enabled = false;
		SingletonMonoBehaviour<Game>.instance.ActiveCarInstance.gameObject.SetActive(false);
		NavScreen element = (NavScreen)UINavigationManager.instance.FindScreen(ScreenID.PhotoPreview);
		UIPhotoPreview component = element.GetComponent<UIPhotoPreview>();
		// The preview takes ownership of screenTexture; UIPhotoPreview destroys it the next time
		// it is shown.
		component.ConfigurePreview(screenTexture, this.filePath);
		UINavigationManager.instance.GoToScreen(ScreenID.PhotoPreview, false, null, null, ScreenID.None);
		yield break;
	}

	public UIPhotoMode()
	{
	}
}
