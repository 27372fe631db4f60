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
}
