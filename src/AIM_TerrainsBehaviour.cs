using UnityEngine;

public class AIM_TerrainsBehaviour : MonoBehaviour
{
    public AIM_TerrainsBehaviour.TerrainType terrainType;
    private EVP.AIM_VehicleControllerCustom _controller;
    private AIM_CarInput _carInput;
    private EVP.VehicleAudio _carAudio;
    private bool enter;
    private bool fix;
    /// <summary>
    /// The orig and ori fields hold values from before entry so exit can restore them.
    /// </summary>
    private float origDrag;
    private float origSidewaysSpeedUp;
    private float origTireFrictionSpeedUp;
    private bool toggleDrift;
    private float oriMaxPitch;
    private float oriMaxVolume;

    private void OnTriggerEnter(Collider other) {}

    private void OnTriggerExit(Collider other) {}

    private void EnterInTerrain() {}

    private void EcitTerrain() {}

    /// <summary>
    /// NONE is the default value of a new enum field.
    /// </summary>
    public enum TerrainType { NONE, MUD, WATER, SAND, SNOW, ICE };
}
