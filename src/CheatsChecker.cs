using UnityEngine;

/// <summary>
/// Holds a forceCheats flag for the inspector; Start does nothing.
/// </summary>
public class CheatsChecker : MonoBehaviour
{
    public bool forceCheats;

    void Start()
    {
    }
}
