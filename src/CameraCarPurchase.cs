/*
 * Plays the car-purchase cutscene for the last car still to buy and hands control back through a
 * callback when it ends. ShowAnimation stores the callback in a static field and finds the scene's
 * instance. OnCarSelected switches rendering from the canvas camera to the Cinemachine camera and
 * starts the timeline. FinishCameraCarPurchase stops the timeline, runs the stored callback and
 * may start the end notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public partial class CameraCarPurchase : MonoBehaviour
{
	private void Start()
	{
		this.StopAnimation();
	}

	private void OnCarSelected(CarID carid)
	{
		// Virtual cameras and their starting fields of view are gathered once, on the first
		// selection, and kept for later calls.
		if (this.total_virtualCameras == null)
		{
			this.total_virtualCameras = GameObject.FindObjectsOfType<CinemachineVirtualCamera>();
			this.virtualCamerasOriginalFOV = new float[this.total_virtualCameras.Length];
			for (int i = 0; i < this.total_virtualCameras.Length; i++)
			{
				this.virtualCamerasOriginalFOV[i] = this.total_virtualCameras[i].m_Lens.FieldOfView;
			}
		}
		this.carPurchase_Camera.GetComponent<PostProcessLayer>().enabled = true;
		GarageDummiesReferences display = FindObjectOfType<GarageDummiesReferences>();
		display.ShowCarInGarage(display.GetCarStatusByID(carid));
		// The director time is held at 0.05 seconds or later; for example, a director at 0 is
		// moved to 0.05 before its root duration is set to that time.
		if (this.carPurchase_director.time < 0.0500008)
		{
			this.carPurchase_director.time = 0.05;
		}
		this.carPurchase_director.playableGraph.GetRootPlayable(0).SetDuration(this.carPurchase_director.time);
		this.carPurchase_Camera.enabled = true;
		this.carPurchase_Camera.GetComponent<PostProcessLayer>().enabled = true;
		this.canvasCamera.enabled = false;
		this.carPurchase_director.Play();
	}

	public static void ShowAnimation(Action callback)
	{
		// With every car bought there is nothing to show: the callback runs at once.
		if (ManagerCarInfo.Instance.NotPurchasedCars().Count <= 0)
		{
			callback();
			return;
		}
		CameraCarPurchase._callback = callback;
		// The last entry of the not-purchased list is shown; with cars A, B and C unbought, C is
		// picked.
		CarID carid = ManagerCarInfo.Instance.NotPurchasedCars()[ManagerCarInfo.Instance.NotPurchasedCars().Count - 1];
		FindObjectOfType<CameraCarPurchase>().OnCarSelected(carid);
	}

	public static void ForceStopAnimation()
	{
		if (FindObjectOfType<UILoadingScreen>() != null)
		{
			UnityEngine.Object.FindObjectOfType<CameraCarPurchase>().FinishCameraCarPurchase(true);
		}
	}

	public void StopAnimation()
	{
		this._StopAnimation();
	}

	public void StartAnimation()
	{
		base.StartCoroutine(this._StartAnimation());
	}

	private void _StopAnimation()
	{
		this.carPurchase_director.Stop();
	}

	public void FinishCameraCarPurchase(bool laterClicked = true)
	{
		try
		{
			this._StopAnimation();
			// A null callback throws here and the catch swallows it, so the end-notification
			// coroutine is then not started.
			CameraCarPurchase._callback();
			if (laterClicked)
			{
				this._NotifyEndAnimationRoutine = this._NotifyEndAnimation();
				base.StartCoroutine(this._NotifyEndAnimationRoutine);
			}
		}
		catch (Exception)
		{
		}
	}

	public float fadeTime = 0.2f;

	[Header("Animation Data")]
	public PlayableDirector carPurchase_director;

	public CinemachineBrain carPurchase_Camera;

	[SerializeField] private Camera canvasCamera;

	private static Action _callback;

	private IEnumerator _NotifyEndAnimationRoutine;

	private CinemachineVirtualCamera[] total_virtualCameras;

	private float[] virtualCamerasOriginalFOV;
}
