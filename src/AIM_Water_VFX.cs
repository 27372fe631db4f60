using UnityEngine;

public class AIM_Water_VFX : MonoBehaviour
{
    /// <summary>
    /// Separate particle groups are kept for wheels, body splashes and trails.
    /// </summary>
    public ParticleSystem[] water_WheelVFX;
    public ParticleSystem[] water_BodySplash;
    public ParticleSystem[] water_TrailVFX;
    public LayerMask allowedLayers;
    public MeshCollider carBodyCollider;
    public float water_TrailfVFX_HeightOffset;
    /// <summary>
    /// Speed under which water effects are meant not to play.
    /// </summary>
    public float minVelocityToPlayVFX;
    public bool stopVFX;
    private float particlePositionY;
    private Collider playerCollider;
    public PhysicMaterial waterMaterial;
    /// <summary>
    /// Counts wheels currently in water.
    /// </summary>
    private int numWheelsInsideWater;
    private bool insideTrigger;
    public AIM_Crashable_PlayerCar_SFX Crashable_PlayerCar_SFX;
}
