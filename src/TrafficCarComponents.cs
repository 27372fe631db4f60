/*
 * Holds several Unity components for traffic cars. One component stores the sound settings: an
 * AudioSource, clips and min/max ranges for motor, brake, collision, skid and horn sounds. A
 * collision handler passes the impact speed to that component's ReproduceCollisionSound when the
 * player's vehicle is hit. A paint pool picks a random material for a given car type. A static
 * event lets any code announce that a traffic car container was created, and an empty component
 * ends the file.
 */
using UnityEngine;

public partial class TrafficCarAudioManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each sound group has its own AudioSource, so one group's clip can keep playing while another
    /// group's clip starts.
    /// </summary>
    public UnityEngine.AudioSource motorAudioSource;
    public float MinMotorPitch;
    public float MaxMotorPitch;
    public float MinMotorVolume;
    public float MaxMotorVolume;
    public float idleThreshold;
    public UnityEngine.AudioClip motorAccellClip;
    public UnityEngine.AudioClip motorIdleClip;

    public UnityEngine.AudioSource brakeAudioSource;
    public float MinBrakeVolume;
    public float MaxBrakeVolume;
    public float brakeThreshold;
    public float minimumSpeedForBrakeSound;
    public UnityEngine.AudioClip brakeClip;

    public UnityEngine.AudioSource collisionAudioSource;
    public UnityEngine.AudioClip[] collisionClips;
    public float minCollisionVolume;
    public float maxCollisionVolume;
    public float minCollisionMagnitude;
    public float maxCollisionMagnitude;

    public UnityEngine.AudioSource wheelAudioSource;
    public UnityEngine.AudioClip skidWheelsClip;
    public float minSlip;
    public float maxSlip;
    public float maxSkidVolume;
    public float minSkidPitch;
    public float maxSkidPitch;
    public float skidVolumeAttenuation;

    public UnityEngine.AudioSource hornAudioSource;
    public float hornVolume;
    public float hornVolumeAtenuation;
    public float hornPitch;
    public UnityEngine.AudioClip hornClip;

    public float SkidValue;
    public float BrakeInput;
    public float BrakeVolume;
    private bool muted;
}

public class TrafficCarCollisionDetection : UnityEngine.MonoBehaviour
{
    public TrafficCarAudioManager audioManager;

    private void OnCollisionEnter(UnityEngine.Collision collision)
    {
        // Collision.collider is the other object's collider, so this local names the object that
        // was hit, not the one this script is on.
        UnityEngine.GameObject gameObject = collision.collider.gameObject;
        EVP.VehicleController carController;
        // Only contacts with an object carrying the player's VehicleController on the hit collider's own GameObject
        // play a sound. Hits between traffic cars or against scenery stay silent.
        if (gameObject.TryGetComponent<EVP.VehicleController>(out carController))
        {
            // Relative velocity does not depend on which body moved. A player car at 10 units per
            // second hitting a stopped traffic car gives 10.
            this.audioManager.ReproduceCollisionSound(collision.relativeVelocity.magnitude);
        }
    }
}

public class TrafficCarPaintsPool : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] berlinaCarMaterials;
    public UnityEngine.Material[] banCarMaterials;
    public UnityEngine.Material[] suvCarMaterials;
    public UnityEngine.Material[] pickupCarMaterials;
    public UnityEngine.Material[] truckCarMaterials;
    public UnityEngine.Material[] busCarMaterials;

    /// <summary>
    /// Maps the car type to its material array and returns one entry from it. Each array must hold
    /// at least one material, or the indexing below throws.
    /// </summary>
    public UnityEngine.Material GetRandomTrafficCarPaint(TrafficCarType car)
    {
        UnityEngine.Material[] array;
        if (!(car == TrafficCarType.berlina))
        {
            if (!(car == TrafficCarType.ban))
            {
                if (!(car == TrafficCarType.suv))
                {
                    if (!(car == TrafficCarType.pickup))
                    {
                        if (!(car == TrafficCarType.truck))
                        {
                            if (car == TrafficCarType.bus)
                            {
                                array = this.busCarMaterials;
                            }
                            else
                            {
                                // Any type value outside the six listed ones falls back to the
                                // berlina paints.
                                array = this.berlinaCarMaterials;
                            }
                        }
                        else
                        {
                            array = this.truckCarMaterials;
                        }
                    }
                    else
                    {
                        array = this.pickupCarMaterials;
                    }
                }
                else
                {
                    array = this.suvCarMaterials;
                }
            }
            else
            {
                array = this.banCarMaterials;
            }
        }
        else
        {
            array = this.berlinaCarMaterials;
        }
        // The integer overload excludes the upper bound, so three materials give an index of 0, 1
        // or 2.
        int num = UnityEngine.Random.Range(0, array.Length);
        UnityEngine.Material material = array[num];
        return material;
    }
}

public class TrafficComunicationEvents : UnityEngine.MonoBehaviour
{
    public delegate void OnTrafficContainerCreatedCallback(UnityEngine.GameObject trafficCarContainer);

    /// <summary>
    /// Static, so subscribers need no instance reference, and handlers stay attached until they
    /// unsubscribe.
    /// </summary>
    public static event TrafficComunicationEvents.OnTrafficContainerCreatedCallback OnTrafficContainerCreated;

    public static void LaunchOnTrafficContainerCreated(UnityEngine.GameObject trafficCarContainer)
    {
        // Copying the delegate first keeps the null check and the call on the same snapshot. With
        // no subscribers, nothing is raised.
        TrafficComunicationEvents.OnTrafficContainerCreatedCallback ontrafficContainerCreated = TrafficComunicationEvents.OnTrafficContainerCreated;
        if (ontrafficContainerCreated != null)
        {
            ontrafficContainerCreated(trafficCarContainer);
        }
    }
}

public class TestCompression : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Both Unity messages have empty bodies, so attaching this component adds no behaviour.
    /// </summary>
    private void Start()
    {
    }
    private void Update()
    {
    }
}
