using UnityEngine;

/// <summary>
/// Keeps the frame rate counter it sits on shown only where forceFPS is set.
/// </summary>
public class FPSChecker : MonoBehaviour
{
    public bool forceFPS;

    void Start()
    {
        gameObject.SetActive(forceFPS);
    }
}
