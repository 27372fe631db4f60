using System;
using UnityEngine;

/// <summary>
/// The camera that renders now (currentCam), and the camera events that the menus fire by name
/// with their arguments (a transition time, the rects to highlight).
/// </summary>
public class CameraController : Singleton<CameraController>
{
	public const string CAMERA_MODE_CHECK_BOX = "CAMERA_MODE_CHECK_BOX";
	public const string CAMERA_GARAGE = "CAMERA_GARAGE";
	public const string CAMERA_INIT_HIGHLIGHT_RECTRANSFORMS = "CAMERA_INIT_HIGHLIGHT_RECTRANSFORMS";
	public const string CAMERA_CAR_PURCHASED = "CAMERA_CAR_PURCHASED";

	public static CameraController currentCam;

	public static event Action<string, object[]> EventFired;

	public Camera cam;

	private void OnEnable()
	{
		currentCam = this;
	}

	public void FireEvent(string eventName, params object[] args)
	{
		EventFired?.Invoke(eventName, args);
	}
}
