/*
 * Drives water particles and a splash sound for a car while it is inside a trigger on an allowed
 * layer. Entering records the water surface height and, if the car is fast enough, fires the body
 * splash and sound. Each frame inside, Update sprays wheel particles when any wheel is under the
 * surface and keeps the trail on the surface under the car. Leaving stops wheel and trail effects.
 */
using UnityEngine;

public class AIM_Water_VFX : MonoBehaviour
{
    public ParticleSystem[] water_WheelVFX;
    public ParticleSystem[] water_BodySplash;
    public ParticleSystem[] water_TrailVFX;
    public LayerMask allowedLayers;
    public MeshCollider carBodyCollider;
    public float water_TrailfVFX_HeightOffset;
    public float minVelocityToPlayVFX;
    public bool stopVFX;
    private float particlePositionY;
    private Collider playerCollider;
    public PhysicMaterial waterMaterial;
    private int numWheelsInsideWater;
    private bool insideTrigger;
    public AIM_Crashable_PlayerCar_SFX Crashable_PlayerCar_SFX;
    private Rigidbody carRigidbody;
    private WheelCollider[] wheels;

    private void Start()
    {
        // The Rigidbody may sit on this object or an ancestor; its speed gates every effect, and
        // its children supply the wheels.
        carRigidbody = GetComponentInParent<Rigidbody>();
        wheels = carRigidbody.GetComponentsInChildren<WheelCollider>();
    }

    /// <summary>
    /// The car enters water (a trigger on an allowed layer): fast enough, it splashes.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Layer mask test: the bit for the other object's layer must be set, e.g. layer 4 checks
        // 1<<4 = 16.
        if (((1 << other.gameObject.layer) & allowedLayers) == 0)
            return;
        insideTrigger = true;
        // The top of the water collider's bounds serves as the surface height for wheel counting
        // and trail placement.
        particlePositionY = other.bounds.max.y;
        // The inside flag and surface height are set before this speed check, so Update still runs
        // when the entry splash is skipped.
        if (stopVFX || carRigidbody.velocity.magnitude < minVelocityToPlayVFX)
            return;
        Play(water_BodySplash, true);
        if (Crashable_PlayerCar_SFX != null)
            Crashable_PlayerCar_SFX.PlayWaterSplash();
    }

    private void OnTriggerExit(Collider other)
    {
        if (((1 << other.gameObject.layer) & allowedLayers) == 0)
            return;
        insideTrigger = false;
        numWheelsInsideWater = 0;
        Play(water_WheelVFX, false);
        Play(water_TrailVFX, false);
    }

    /// <summary>
    /// In the water the wheels under its surface spray and the car leaves a trail on it, while the
    /// car is fast enough.
    /// </summary>
    private void Update()
    {
        if (!insideTrigger)
            return;
        numWheelsInsideWater = 0;
        foreach (WheelCollider wheel in wheels)
        {
            // A wheel counts as submerged when its transform is at or below the recorded surface.
            if (wheel.transform.position.y <= particlePositionY)
                numWheelsInsideWater++;
        }
        bool moving = !stopVFX && carRigidbody.velocity.magnitude >= minVelocityToPlayVFX;
        Play(water_WheelVFX, moving && numWheelsInsideWater > 0);
        Vector3 trail = carRigidbody.transform.position;
        foreach (ParticleSystem vfx in water_TrailVFX)
            vfx.transform.position = new Vector3(trail.x, particlePositionY + water_TrailfVFX_HeightOffset, trail.z);
        Play(water_TrailVFX, moving);
    }

    private static void Play(ParticleSystem[] vfx, bool play)
    {
        foreach (ParticleSystem ps in vfx)
        {
            // Play and Stop are called only on a change of state, so calling this every frame
            // doesn't restart running systems.
            if (play && !ps.isPlaying)
                ps.Play();
            else if (!play && ps.isPlaying)
                ps.Stop();
        }
    }
}
