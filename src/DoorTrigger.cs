/*
 * Broadcasts a door's open state from an Animator: entering or leaving any state this behaviour
 * sits on invokes the static DoorEvent with the animator and whether layer 0's current state is
 * named "Open".
 */
using UnityEngine;
using UnityEngine.Events;

public class DoorTrigger : StateMachineBehaviour
{
    public static UnityAction<Animator, bool> DoorEvent;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        UpdateDoorEvent(animator, stateInfo, layerIndex);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        UpdateDoorEvent(animator, stateInfo, layerIndex);
    }

    private void UpdateDoorEvent(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (DoorEvent != null)
            DoorEvent(animator, animator.GetCurrentAnimatorStateInfo(0).IsName("Open"));
    }
}
