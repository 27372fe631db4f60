using UnityEngine;

public class AimUIFX_TweenScaleWH : AimUIFX_Tween
{
	public AnimationCurve animationCurve;
	public float animationTime;
	public Vector2 originalScale;
	public Vector2 targetScale;
	private float currentScaleChangeFactor;
	private Vector2 currentScaleChangeValue;
	private void Start()
	{
	}
	private void Update()
	{
	}
	public override void PlayAnimation()
	{
	}
	public override void PauseResumeAnimation(bool pause)
	{
	}
	public override void AnimationIteration(float deltaTime)
	{
	}
}
