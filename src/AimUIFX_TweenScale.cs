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
