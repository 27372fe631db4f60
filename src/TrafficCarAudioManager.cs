using UnityEngine;

/// <summary>
/// The traffic car's sounds (the fields are in TrafficCarComponents.cs): engine, brake, skid, horn and crash, each
/// on its own source, set by the car's speed, brake input and turning.
/// </summary>
public partial class TrafficCarAudioManager
{
    // The car's top speed as its traffic AI sets it out, the engine's full pitch.
    private float topSpeed;

    /// <summary>
    /// The car's indicators start off: no glow and no ticking (an indicator is on while its source plays).
    /// </summary>
    public void SetupLights()
    {
        AIMInputGetTrafficAILow car = base.GetComponentInParent<AIMInputGetTrafficAILow>();
        foreach (GameObject indicator in new GameObject[] { car.turnLeftLight, car.turnRightLight })
        {
            if (indicator != null)
            {
                indicator.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
                indicator.GetComponent<AudioSource>().loop = false;
                indicator.GetComponent<AudioSource>().Stop();
            }
        }
    }

    /// <summary>
    /// Gives each source its clip: the engine idles, brake and skid loops wait silent, the horn takes its level.
    /// </summary>
    public void SetupAudios()
    {
        this.topSpeed = base.GetComponentInParent<TSTrafficAI>().maxSpeed;
        this.motorAudioSource.clip = this.motorIdleClip;
        this.motorAudioSource.pitch = this.MinMotorPitch;
        this.motorAudioSource.volume = this.MinMotorVolume;
        this.motorAudioSource.loop = true;
        this.motorAudioSource.Play();
        this.brakeAudioSource.clip = this.brakeClip;
        this.brakeAudioSource.loop = true;
        this.wheelAudioSource.clip = this.skidWheelsClip;
        this.wheelAudioSource.loop = true;
        this.hornAudioSource.clip = this.hornClip;
        this.hornAudioSource.volume = this.hornVolume;
        this.hornAudioSource.pitch = this.hornPitch;
    }

    /// <summary>
    /// Engine pitch and volume rise with the speed over the car's top speed, on the idle clip below idleThreshold
    /// and the accelerating one above; the brake sounds while braking above brakeThreshold at speed; the tyres
    /// skid as the turning rate goes from minSlip to maxSlip.
    /// </summary>
    public void Update3DAudioByVelocity(float steerAngle, float speedMperS, float angularSpeed)
    {
        float speedShare = Mathf.Clamp01(speedMperS / this.topSpeed);
        AudioClip motorClip = speedMperS < this.idleThreshold ? this.motorIdleClip : this.motorAccellClip;
        if (this.motorAudioSource.clip != motorClip)
        {
            this.motorAudioSource.clip = motorClip;
            this.motorAudioSource.Play();
        }
        this.motorAudioSource.pitch = Mathf.Lerp(this.MinMotorPitch, this.MaxMotorPitch, speedShare);
        this.motorAudioSource.volume = Mathf.Lerp(this.MinMotorVolume, this.MaxMotorVolume, speedShare);

        bool braking = this.BrakeInput > this.brakeThreshold && speedMperS > this.minimumSpeedForBrakeSound;
        this.BrakeVolume = braking ? Mathf.Lerp(this.MinBrakeVolume, this.MaxBrakeVolume, this.BrakeInput) : 0f;
        this.Loop(this.brakeAudioSource, this.BrakeVolume);

        this.SkidValue = Mathf.InverseLerp(this.minSlip, this.maxSlip, angularSpeed);
        this.wheelAudioSource.pitch = Mathf.Lerp(this.minSkidPitch, this.maxSkidPitch, this.SkidValue);
        this.Loop(this.wheelAudioSource, this.SkidValue * this.maxSkidVolume);
    }

    /// <summary>
    /// A crash: one of the collision clips, louder the harder the hit between the min and max magnitudes.
    /// </summary>
    public void ReproduceCollisionSound(float relativeSpeed)
    {
        float strength = Mathf.InverseLerp(this.minCollisionMagnitude, this.maxCollisionMagnitude, relativeSpeed);
        this.collisionAudioSource.clip = this.collisionClips[Random.Range(0, this.collisionClips.Length)];
        this.collisionAudioSource.volume = Mathf.Lerp(this.minCollisionVolume, this.maxCollisionVolume, strength);
        this.collisionAudioSource.Play();
    }

    // A looping sound plays while it has a volume and stops at none.
    private void Loop(AudioSource source, float volume)
    {
        source.volume = volume;
        if (volume > 0f && !source.isPlaying)
        {
            source.Play();
        }
        else if (volume <= 0f && source.isPlaying)
        {
            source.Stop();
        }
    }
}
