using System;
using UnityEngine;

/// <summary>
/// Pairs each veil with its own camera so a veil and its camera are switched together.
/// </summary>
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
	/// The angle, offset, colour and transparency arguments are ignored; only the camera is
	/// toggled.
	/// </summary>
	public void SetBackVeilParams(bool active, float angle, float offsetL, float offsetR, Color colorF, Color colorB, float transparency)
	{
		this._backVeilPosition.SetUpCamera(active);
	}

	public void SetFrontVeilParams(bool active, float angle, float offsetL, float offsetR, Color colorF, Color colorB, float transparency)
	{
		this._frontVeilPosition.SetUpCamera(active);
	}

	/// <summary>
	/// The camera reference is checked for null here but not in SetBackVeilParams, which throws if
	/// it is unset.
	/// </summary>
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

	/// <summary>
	/// fadeIn true fades to 0 and false to 1, so the veil value is inverse to visibility;
	/// onCompletion is passed on to FadeTo.
	/// </summary>
	public void AnimateBackVeilTransparency(bool fadeIn, Action onCompletion = null)
	{
		this.BackVeil.FadeTo(fadeIn ? 0 : 1, this.fadeTime, onCompletion);
	}

	public void AnimateFrontVeilTransparency(bool fadeIn, Action onCompletion = null)
	{
		this.FrontVeil.FadeTo(fadeIn ? 0 : 1, this.fadeTime, onCompletion);
	}

	public PB_Veil BackVeil;

	public PB_Veil FrontVeil;

	private VeilBack_CameraPosition _backVeilPosition;

	private VeilFront_CameraPosition _frontVeilPosition;

	[Header("Fade")]
	public float fadeTime;

	public float cornerMoveTime;
}
