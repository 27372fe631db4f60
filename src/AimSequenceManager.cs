using UnityEngine;

/// <summary>
/// Base of the sequence manager that the bootstrap creates (AIMSequenceManagerImpl).
/// </summary>
public abstract class AimSequenceManager : MonoBehaviour
{
}
