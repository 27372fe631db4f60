using UnityEngine;

/// <summary>
/// Keeps its object (the cheats) shown only where the inspector's forceCheats flag says so.
/// </summary>
public class CheatsChecker : MonoBehaviour
{
    public bool forceCheats;

    void Start()
    {
        gameObject.SetActive(forceCheats);
    }
}
