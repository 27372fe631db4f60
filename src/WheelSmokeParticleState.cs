/*
 * Serializable pair of timers for a wheel's skid smoke particles.
 */
using System;

[Serializable]
public class WheelSmokeParticleState
{
    public float timeSkiding;

    public float timeSinceLastParticle;
}
