using UnityEngine;

/// <summary>
/// Holds a forceFPS flag for the inspector; Start does nothing.
/// </summary>
public class FPSChecker : MonoBehaviour
{
    public bool forceFPS;

    void Start()
    {
    }
}
