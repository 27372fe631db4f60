/*
 * Eases a float state toward EndPoint each frame once BeginAnimation has run, and copies that
 * state into veilTransitionProgress, which the Inspector exposes. StopAnimation freezes the state
 * where it is, and ResetAnimation only hides the visual object.
 */
using System;
using UnityEngine;
public class AIM_WhiteVeilBackground_VFX : MonoBehaviour
{
	public void BeginAnimation()
	{
		this.direction = 1f;
		this.beginAnimation = true;
	}

	public void StopAnimation()
	{
		this.beginAnimation = false;
	}

	public void ResetAnimation()
	{
		this.VisualElementReference.SetActive(false);
	}

	private void Update()
	{
		if (!this.beginAnimation)
		{
			return;
		}
		// direction is set positive by BeginAnimation, so this branch eases the state toward
		// EndPoint.
		if (this.direction > 0f)
		{
			this.AnimationTarget = this.EndPoint;
			if (this.AnimationState >= this.EndPoint)
			{
				this.veilTransitionProgress = 1f;
				this.beginAnimation = false;
			}
		}
		else
		{
			this.AnimationTarget = this.StartPoint;
			if (this.AnimationState <= this.StartPoint)
			{
				this.AnimationState = this.StartPoint;
				this.veilTransitionProgress = 0f;
				this.beginAnimation = false;
				this.VisualElementReference.SetActive(false);
			}
		}
		// The value applied is the state from before this frame's step, so the progress trails the
		// state by one frame.
		this.ApplyShaderValues(this.AnimationState);
		// Each frame covers the share AnimationRate × deltaTime of the remaining gap. At rate 5
		// and 0.02 s per frame, going from 0 toward 1, the state reads 0.1 and then 0.19. Lerp
		// clamps that share to 1, so a large rate jumps straight to the target.
		this.AnimationState = Mathf.Lerp(this.AnimationState, this.AnimationTarget, this.AnimationRate * Time.deltaTime);
	}

	private void ApplyShaderValues(float value)
	{
		this.veilTransitionProgress = value;
	}

	public GameObject VisualElementReference;

	public float veilTransitionProgress;

	[Range(0f, 10f)]
	public float AnimationRate;

	[Range(0f, 1f)]
	public float StartPoint;

	[Range(0f, 1f)]
	public float EndPoint;

	private bool beginAnimation;

	private float AnimationTarget;

	/// <summary>
	/// Neither StopAnimation nor ResetAnimation clears this, so a later BeginAnimation carries on
	/// from the current value.
	/// </summary>
	private float AnimationState;

	private float direction;
}
