/*
 * Holds inspector settings for player-car particle effects: the effect entries, the car body's
 * mesh collider, a height offset, trigger and collision activation toggles, and cached particle
 * values.
 */
using UnityEngine;

public class AIM_Crashable_PlayerCar_VFX : MonoBehaviour
{
    public PlayerCar_VFX[] car_Crashable_VFX;
    public MeshCollider carBodyCollision;
    public float crashable_VFX_HeightOffset;
    public bool ActivateOnTriggerEnter;
    public bool ActivateOnCollision;
    private float normalizedVelocity;
    private float particlesVelocity;
    private float particlesSize;
    private int particleCountLimit;
    private ParticleSystem.MainModule ps_main;
}
