/*
 * Drives two veils, a back and a front PB_Veil, each paired with a veil camera holder found in the
 * scene. Setting a veil up enables its camera and shows the veil object, and resetting it does the
 * reverse. The fade methods animate a veil over fadeTime. EnableVeil shows the back veil, and
 * DisablerAfterCameraTransition later fades it out and resets it.
 */
using System;
using System.Collections;
using UnityEngine;

public class VeilActivation : MonoBehaviour
{
	public void SetBackVeilParams(bool active)
	{
		this._backVeilPosition.SetUpCamera(active);
	}

	public void SetFrontVeilParams(bool active)
	{
		this._frontVeilPosition.SetUpCamera(active);
	}

	/// <summary>
	/// Does the same camera toggle as the one-argument form, and also copies the look values onto
	/// the veil.
	/// </summary>
	public void SetBackVeilParams(bool active, float angle, float offsetL, float offsetR, Color colorF, Color colorB, float transparency)
	{
		this._backVeilPosition.SetUpCamera(active);
		SetVeilParams(this.BackVeil, angle, offsetL, offsetR, colorF, colorB, transparency);
	}

	public void SetFrontVeilParams(bool active, float angle, float offsetL, float offsetR, Color colorF, Color colorB, float transparency)
	{
		this._frontVeilPosition.SetUpCamera(active);
		SetVeilParams(this.FrontVeil, angle, offsetL, offsetR, colorF, colorB, transparency);
	}

	private static void SetVeilParams(PB_Veil veil, float angle, float offsetL, float offsetR, Color colorF, Color colorB, float transparency)
	{
		veil.Angle = angle;
		veil.OffsetL = offsetL;
		veil.OffsetR = offsetR;
		veil.ColorF = colorF;
		veil.ColorB = colorB;
		veil.Transparency = transparency;
	}

	private void Awake()
	{
		// Each lookup returns a scene object of that type, or null when none exists; the SetUp and
		// Reset methods check for that null.
		this._backVeilPosition = FindObjectOfType<VeilBack_CameraPosition>();
		this._frontVeilPosition = FindObjectOfType<VeilFront_CameraPosition>();
	}

	public void SetUpBackVeil()
	{
		VeilBack_CameraPosition backVeilPosition = this._backVeilPosition;
		if (backVeilPosition != null)
		{
			backVeilPosition.SetUpCamera(true);
		}
		this.BackVeil.gameObject.SetActive(true);
	}

	public void ResetBackVeil()
	{
		VeilBack_CameraPosition backVeilPosition = this._backVeilPosition;
		if (backVeilPosition != null)
		{
			backVeilPosition.SetUpCamera(false);
		}
		this.BackVeil.gameObject.SetActive(false);
	}

	public void SetUpFrontVeil()
	{
		VeilFront_CameraPosition frontVeilPosition = this._frontVeilPosition;
		if (frontVeilPosition != null)
		{
			frontVeilPosition.SetUpCamera(true);
		}
		this.FrontVeil.gameObject.SetActive(true);
	}

	public void ResetFrontVeil()
	{
		VeilFront_CameraPosition frontVeilPosition = this._frontVeilPosition;
		if (frontVeilPosition != null)
		{
			frontVeilPosition.SetUpCamera(false);
		}
		this.FrontVeil.gameObject.SetActive(false);
	}

	public void AnimateBackVeilTransparency(bool fadeIn, Action onCompletion = null)
	{
		// A true argument passes 0 as the FadeTo target and false passes 1; the target is reached
		// over fadeTime seconds.
		this.BackVeil.FadeTo(fadeIn ? 0 : 1, this.fadeTime, onCompletion);
	}

	public void AnimateFrontVeilTransparency(bool fadeIn, Action onCompletion = null)
	{
		this.FrontVeil.FadeTo(fadeIn ? 0 : 1, this.fadeTime, onCompletion);
	}

	/// <summary>
	/// Shows the back veil; DisablerAfterCameraTransition (kept in cDelayedInactiveVeil) fades it
	/// out once the camera has moved.
	/// </summary>
	public void EnableVeil()
	{
		SetUpBackVeil();
		AnimateBackVeilTransparency(true);
	}

	public IEnumerator DisablerAfterCameraTransition()
	{
		// WaitForSeconds counts scaled time. After cornerMoveTime the veil fades out, and only
		// when the fade completes is its camera switched off and the object hidden.
		yield return new WaitForSeconds(this.cornerMoveTime);
		AnimateBackVeilTransparency(false, ResetBackVeil);
	}

	public void Activate(bool active)
	{
		// Deactivating this object also stops any coroutines started on this component.
		base.gameObject.SetActive(active);
	}

	public void Deactivate()
	{
		Activate(false);
	}

	/// <summary>
	/// Unity does not save this field; it holds a coroutine handle for other code.
	/// </summary>
	[NonSerialized]
	public Coroutine cDelayedInactiveVeil;

	public PB_Veil BackVeil;

	public PB_Veil FrontVeil;

	private VeilBack_CameraPosition _backVeilPosition;

	private VeilFront_CameraPosition _frontVeilPosition;

	[Header("Fade")]
	public float fadeTime;

	public float cornerMoveTime;
}
