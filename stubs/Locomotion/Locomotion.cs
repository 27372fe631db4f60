// Stand-in for Unity's Mecanim locomotion sample (Locomotion): hands a walker's speed and turning direction to
// its Animator's "Speed" and "Direction" parameters, damped as the sample's blend tree expects.
using UnityEngine;

public class Locomotion
{
    public float speedDampTime = 0.1f;
    public float directionDampTime = 0.25f;

    readonly Animator animator;

    public Locomotion(Animator animator)
    {
        this.animator = animator;
    }

    public void Do(float speed, float direction)
    {
        animator.SetFloat("Speed", speed, speedDampTime, Time.deltaTime);
        animator.SetFloat("Direction", direction, directionDampTime, Time.deltaTime);
    }
}
