/*
 * Holds a checkpoint index, which is -1 until Init sets it.
 */
using UnityEngine;

public class CheckpointTemp : MonoBehaviour
{
    public int checkpointIndex = -1;

    public void Init(int checkpointIndex)
    {
        this.checkpointIndex = checkpointIndex;
    }
}
