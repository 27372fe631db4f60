/*
 * Marks a trigger area as one terrain type for the first custom-controlled vehicle that enters it.
 * On entry it saves the vehicle's drag and two speed-up settings, tags the controller with the
 * terrain (flagging ice), and switches the tire-smoke particles. When that same vehicle exits, it
 * restores the saved values and sets the terrain back to NONE.
 */
using UnityEngine;

public class AIM_TerrainsBehaviour : MonoBehaviour
{
    public AIM_TerrainsBehaviour.TerrainType terrainType;
    private EVP.AIM_VehicleControllerCustom _controller;
    private AIM_CarInput _carInput;
    private EVP.VehicleAudio _carAudio;
    private bool enter;
    private bool fix;
    private float origDrag;
    private float origSidewaysSpeedUp;
    private float origTireFrictionSpeedUp;
    private bool toggleDrift;
    private float oriMaxPitch;
    private float oriMaxVolume;

    private void OnTriggerEnter(Collider other)
    {
        // Only one vehicle is tracked at a time. Others that enter while it is inside are ignored.
        if (enter)
            return;
        _controller = other.GetComponentInParent<EVP.AIM_VehicleControllerCustom>();
        if (_controller == null)
            return;
        _carInput = _controller.GetComponent<AIM_CarInput>();
        enter = true;
        EnterInTerrain();
    }

    private void OnTriggerExit(Collider other)
    {
        // Only the tracked vehicle's exit counts, and it is matched by its controller.
        if (enter && other.GetComponentInParent<EVP.AIM_VehicleControllerCustom>() == _controller)
        {
            enter = false;
            EcitTerrain();
        }
    }

    private void EnterInTerrain()
    {
        // These are captured on entry so the exit can restore them, whatever other code changes
        // while the car is on this terrain.
        origDrag = _controller.vehicleRigidbody.drag;
        origSidewaysSpeedUp = _controller.sidewaysForceSpeedUp;
        origTireFrictionSpeedUp = _controller.tireFrictionSpeedUpMultiplier;
        _controller.terrainType = terrainType;
        _controller.ice = terrainType == TerrainType.ICE;
        if (ActionPhaseLogic.activeInstance != null && ActionPhaseLogic.activeInstance.aim_TireSmoke != null)
            ActionPhaseLogic.activeInstance.aim_TireSmoke.SetParticle(terrainType);
    }

    private void EcitTerrain()
    {
        _controller.vehicleRigidbody.drag = origDrag;
        _controller.sidewaysForceSpeedUp = origSidewaysSpeedUp;
        _controller.tireFrictionSpeedUpMultiplier = origTireFrictionSpeedUp;
        _controller.terrainType = TerrainType.NONE;
        _controller.ice = false;
        if (ActionPhaseLogic.activeInstance != null && ActionPhaseLogic.activeInstance.aim_TireSmoke != null)
            ActionPhaseLogic.activeInstance.aim_TireSmoke.SetParticle(TerrainType.NONE);
    }

    public enum TerrainType { NONE, MUD, WATER, SAND, SNOW, ICE };
}
