/*
 * Shows a captured photo and shares it with the player's text. UIPhotoMode hands over the texture
 * and the saved file's path through ConfigurePreview, and SendShareClick shares that same path, so
 * ConfigurePreview has to run before any share.
 */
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
		callback(this);
	}

	public override void ConfigurePreHide(Action<NavScreen> callback)
	{
		callback(this);
	}

	public void ConfigurePreview(Texture2D previewShot, string filePath)
	{
		// The texture of the previous shot is destroyed before the new one takes its place, so
		// only one preview texture is held.
		UnityEngine.Object.Destroy(this.previewImage.texture);
		this.previewImage.texture = previewShot;
		this.filePath = filePath;
	}

	public void SendShareClick()
	{
		string text = this.inputShareText.text;
		string shareContent = "Zaldenex Highway Photo Mode\n" + text;
		NativeShare.Share(shareContent, this.filePath);
		// The input is cleared after sharing, so the next preview opens with no text.
		this.inputShareText.text = string.Empty;
		UINavigationManager.Instance.Back();
	}

	public UIPhotoPreview()
	{
	}
}
