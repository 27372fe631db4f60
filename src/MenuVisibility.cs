using UnityEngine;

/// <summary>
/// The menu's root object, hidden when the player leaves the garage to drive.
/// </summary>
public class MenuVisibility : MonoBehaviour
{
}
