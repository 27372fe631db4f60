using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Photo mode: brings the photo camera to the player's car, repairs the car, changes the time of
/// day and captures a 1920x1080 shot to share.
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

	private DayNightManagerHD.ForceCycleState lastForceCycleMode;

	private string filePath;

	public override void ConfigureTopBars()
	{
		topBars = new NavTopBar[0];
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		// A leftover instance from an earlier show is destroyed before a new one is made.
		if (this.photoModeGameObjectInstance != null)
		{
			UnityEngine.Object.Destroy(this.photoModeGameObjectInstance);
		}
		// The time of day reached, and whether the cycle ran, are kept so ConfigurePreHide can put
		// them back.
		this.actualDayNightTime = UIFreeCamMode.CycleTime();
		this.lastForceCycleMode = UIFreeCamMode.CycleMode();
		this.timeSlider.SetValueWithoutNotify(this.actualDayNightTime);
		// The car is repaired as the photo mode opens.
		this.RepairClick();
		this.photoModeGameObjectInstance = UnityEngine.Object.Instantiate<GameObject>(this.photoModePrefab, this.photoModeCreation.transform, false);
		this.photoModeGameObjectInstance.SetActive(true);
		this.photoModeCreation.SetActive(true);
		callback(this);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		// The time of day saved on show is restored, the cycle running or held as it was.
		this.ChangeTime(this.actualDayNightTime);
		UIFreeCamMode.ForceCycle(this.lastForceCycleMode);
		if (this.photoModeGameObjectInstance != null)
		{
			UnityEngine.Object.Destroy(this.photoModeGameObjectInstance);
		}
		GameObject activeCarInstance = ActionPhaseLogic.activeInstance.PlayerCar;
		if (activeCarInstance != null)
		{
			activeCarInstance.gameObject.SetActive(true);
		}
		else
		{
			Debug.LogError("UIPhotoMode: [Centralize Car Instances] activeCarInstance is null! - Instance might have been destroyed incorrectly!");
		}
		callback(this);
	}

	public void ChangeTime(float time)
	{
		UIFreeCamMode.HoldCycleAt(time);
	}

	/// <summary>
	/// Puts the player's car back on its wheels where it stands, facing the way it faces. The
	/// button is then disabled.
	/// </summary>
	public void RepairClick()
	{
		Transform car = ActionPhaseLogic.activeInstance.PlayerCar.transform;
		ActionPhaseLogic.activeInstance.RespawnCar(car.position, Quaternion.Euler(0f, car.eulerAngles.y, 0f));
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
		Camera photoCamera = this.photoModeGameObjectInstance.GetComponentInChildren<PhotoModeCamLogic>().cam;
		photoCamera.enabled = true;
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
		File.WriteAllBytes(this.filePath, imageContent);
		photoCamera.enabled = false;
		NavScreen element = (NavScreen)UINavigationManager.instance.FindScreen(ScreenID.PhotoPreview);
		UIPhotoPreview component = element.GetComponent<UIPhotoPreview>();
		// The preview takes ownership of screenTexture; UIPhotoPreview destroys it when the next
		// shot replaces it.
		component.ConfigurePreview(screenTexture, this.filePath);
		Navigation.instance.navigate.ConfigureAndNavigateTo(ScreenID.PhotoPreview);
		yield break;
	}

	public UIPhotoMode()
	{
	}
}
