using UnityEngine;

/// <summary>
/// Required beside every NavPanel; marks the object as a panel of the navigation.
/// </summary>
public class NavPanelManager : MonoBehaviour
{
}
