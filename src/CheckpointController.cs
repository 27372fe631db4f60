/*
 * Tracks the highest checkpoint order passed so far. Awake hands itself to every listed
 * Checkpoint, whose triggers call PassCheckpoint; the index only moves forward and starts again at
 * -1 on enable.
 */
using UnityEngine;

public class CheckpointController : MonoBehaviour
{
    public Checkpoint[] checkpoints;
    private int currentIndex;
    
    private void Reset()
    {
        // Runs in the editor and fills the array from the children of a scene object with exactly
        // this name.
        GameObject checkpointsParent = GameObject.Find("Checkpoints");
        if (checkpointsParent != null)
        {
            checkpoints = checkpointsParent.GetComponentsInChildren<Checkpoint>();
        }
        else
        {
            Debug.LogError("Could not find checkpoints parent");
        }
    }

    private void Awake()
    {
        if (checkpoints == null || checkpoints.Length == 0)
        {
            Debug.LogError("There is no checkpoint registered to CheckpointController.");
        }

        for (int i = 0; i < checkpoints.Length; ++i)
        {
            checkpoints[i].controller = this;
        }

        currentIndex = -1;
    }

    private void Init(int index)
    {
        PassCheckpoint(index);
    }

    /// <summary>
    /// The last checkpoint has been passed.
    /// </summary>
    public bool AllPassed
    {
        // This compares the order value itself, not a count: with three checkpoints it is true
        // once order 2 is passed.
        get { return currentIndex == checkpoints.Length - 1; }
    }

    /// <summary>
    /// Each time the checkpoints are shown, none is passed yet.
    /// </summary>
    private void OnEnable()
    {
        currentIndex = -1;
    }

    private void OnDisable()
    {
    }

    public void PassCheckpoint(int index)
    {
        // Lower or repeated orders are ignored, so reaching order 1 after order 3 keeps the index
        // at 3.
        if (index <= currentIndex)
            return;
        
        currentIndex = index;
    }
}
