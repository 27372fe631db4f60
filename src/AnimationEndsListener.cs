/*
 * Raises one shared static event with the animator whenever a state using this behaviour exits.
 */
using UnityEngine;

public class AnimationEndsListener : StateMachineBehaviour
{
    public static System.Action<Animator> OnAnimationFinished;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        OnAnimationFinished?.Invoke(animator);
    }
}
