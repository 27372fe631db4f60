using UnityEngine;

/// <summary>
/// Turns on the backdrop that matches the selected map.
/// </summary>
public class GarageBackground : MonoBehaviour
{
    public GameObject forestBackground, mountainBackground, desertBackground;

    private void Start()
    {
        int mapID = PlayerStats.Instance.SelectedMapID;

        // Map IDs other than 1 to 3 change nothing, so the backgrounds keep the active state set
        // in the scene.
        if (mapID == 1)
        {
            forestBackground.SetActive(true);
            mountainBackground.SetActive(false);
            desertBackground.SetActive(false);
        }
        else if (mapID == 2)
        {
            forestBackground.SetActive(false);
            mountainBackground.SetActive(true);
            desertBackground.SetActive(false);
        }
        else if (mapID == 3)
        {
            forestBackground.SetActive(false);
            mountainBackground.SetActive(false);
            desertBackground.SetActive(true);
        }
    }
}
