using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIPhotoPreview : NavScreen
{
	public RawImage previewImage;

	public TMP_InputField inputShareText;

	public TextMeshProUGUI shareText;

	private string filePath;

	public override void ConfigureTopBars()
	{
		topBars = new NavTopBar[0];
	}

	public override void ConfigurePreShow(Action<NavScreen> callback)
	{
		NavScreen.AddHideCallback(callback);
		// Destroys the texture of the previous shot, which this screen owns.
		UnityEngine.Object.Destroy(this.previewImage.texture);
		SingletonMonoBehaviour<LoadingScreenManager>.instance.Disable();
		SingletonMonoBehaviour<PersistentNavbar>.PersistentInstance.Hide();
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		NavScreen.AddHideCallback(callback);
		SingletonMonoBehaviour<LoadingScreenManager>.instance.Enable();
		SingletonMonoBehaviour<PersistentNavbar>.PersistentInstance.Show();
	}

	public void ConfigurePreview(Texture2D previewShot, string filePath)
	{
		this.previewImage.texture = previewShot;
		this.filePath = filePath;
	}

	public void SendShareClick()
	{
		string text = this.inputShareText.text;
		// A fixed title line comes before the player's text; the input is cleared after sharing.
		string shareContent = "Zaldenex Highway Photo Mode\n" + text;
		UICoreMainMenu.ShareGameToSocial(shareContent, this.filePath);
		this.inputShareText.text = string.Empty;
		UINavigationManager.instance.GoToPreviousScreen();
	}

	public UIPhotoPreview()
	{
	}
}
