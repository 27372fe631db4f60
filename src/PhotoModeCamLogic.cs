using System;
using UnityEngine;

/// <summary>
/// The photo mode's camera: while it is on, the car's flares face it instead of the main camera.
/// </summary>
public class PhotoModeCamLogic : MonoBehaviour
{
	public static Action<PhotoModeCamLogic> Opened;

	public static Action<PhotoModeCamLogic> Closed;

	public Camera cam;

	private void OnEnable()
	{
		cam = GetComponentInChildren<Camera>();
		Opened?.Invoke(this);
	}

	private void OnDisable()
	{
		Closed?.Invoke(this);
	}
}
