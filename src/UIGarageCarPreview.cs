using UnityEngine;

/// <summary>
/// The garage's car preview, a scene object that GarageDummiesReferences holds.
/// </summary>
public class UIGarageCarPreview : MonoBehaviour
{
}
