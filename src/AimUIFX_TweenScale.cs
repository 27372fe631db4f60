using UnityEngine;

public class AimUIFX_TweenScale : AimUIFX_Tween
{
	public AnimationCurve animationCurve;
	public float animationTime;
	public Vector3 originalScale;
	public Vector3 targetScale;
	private float currentScaleChangeFactor;
	private Vector3 currentScaleChangeValue;
	private void Start()
	{
		if (animationTarget == null)
			animationTarget = GetComponent<RectTransform>();
		if (playOnAwake)
			PlayAnimation();
	}
	private void Update()
	{
		if (canAnimate)
			AnimationIteration(Time.deltaTime);
	}
	public override void PlayAnimation()
	{
		currentTime = 0f;
		canAnimate = true;
		animationTarget.localScale = originalScale;
	}
	/// <summary>
	/// Resuming goes on from where it was; an animation that has ended stays ended unless it loops.
	/// </summary>
	public override void PauseResumeAnimation(bool pause)
	{
		canAnimate = !pause && (loop || currentTime < animationTime);
	}
	/// <summary>
	/// Moves from originalScale towards targetScale by the curve's value at the elapsed share of
	/// animationTime.
	/// </summary>
	public override void AnimationIteration(float deltaTime)
	{
		currentScaleChangeFactor = animationCurve.Evaluate(Advance(deltaTime, animationTime));
		currentScaleChangeValue = targetScale - originalScale;
		animationTarget.localScale = originalScale + currentScaleChangeValue * currentScaleChangeFactor;
	}
}
