/*
 * Trigger volume that reports its order number to a CheckpointController when a player-tagged
 * collider enters it; the controller field is filled in by CheckpointController.Awake.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public CheckpointController controller;
    public int order;

    #region Unity Event
    [ContextMenu("Set Collider as Trigger")]
    private void Reset()
    {
        GetComponent<Collider>().isTrigger = true;
    }

    void Start()
    {
        if (controller == null)
        {
            Debug.LogWarning("Cant find CheckpointController...");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag(Tags.PLAYER))
            return;

        // Other colliders were filtered out above, so only the player advances the count.
        controller.PassCheckpoint(order);
    }
    #endregion
}
