using UnityEngine;

/// <summary>
/// Base for UI tweens; subclasses advance them by hand through AnimationIteration.
/// </summary>
public abstract class AimUIFX_Tween : MonoBehaviour
{
    public RectTransform animationTarget;
    public bool loop;
    public bool singleAnimation;
    public bool playOnAwake;
    protected bool canAnimate;
    protected float currentTime;
    public abstract void PlayAnimation();
    public abstract void AnimationIteration( float deltaTime );
    public abstract void PauseResumeAnimation( bool pause );

    /// <summary>
    /// Moves currentTime on by deltaTime, wrapping when looping and stopping at the end otherwise,
    /// and returns the elapsed share of animationTime.
    /// </summary>
    protected float Advance(float deltaTime, float animationTime)
    {
        currentTime += deltaTime;
        if (currentTime >= animationTime)
        {
            if (loop && animationTime > 0f)
                currentTime %= animationTime;
            else
            {
                currentTime = animationTime;
                canAnimate = false;
            }
        }
        return animationTime > 0f ? currentTime / animationTime : 1f;
    }
}
