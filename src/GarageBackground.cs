using UnityEngine;

/// <summary>
/// Turns on the backdrop that matches the map sector the player is in.
/// </summary>
public class GarageBackground : MonoBehaviour
{
    public GameObject forestBackground, mountainBackground, desertBackground;

    private void Start()
    {
        Zone mapID = ActionPhaseLogic.activeInstance.currentZone;

        // Zones other than the three sectors change nothing, so the backgrounds keep the active
        // state set in the scene.
        if (mapID == Zone.Forest)
        {
            forestBackground.SetActive(true);
            mountainBackground.SetActive(false);
            desertBackground.SetActive(false);
        }
        else if (mapID == Zone.Mountain)
        {
            forestBackground.SetActive(false);
            mountainBackground.SetActive(true);
            desertBackground.SetActive(false);
        }
        else if (mapID == Zone.Desert)
        {
            forestBackground.SetActive(false);
            mountainBackground.SetActive(false);
            desertBackground.SetActive(true);
        }
    }
}
