using UnityEngine;

/// <summary>
/// Exposes a parent transform in the inspector; Start is empty.
/// </summary>
public class DebugDailyChecker : MonoBehaviour
{
    [SerializeField] public Transform parentInstantitate;

    // Start is called before the first frame update
    void Start()
    {
         
    }
}
