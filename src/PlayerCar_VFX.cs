/*
 * Serializable settings that group particle systems under a CrashableParticleVfxType, with a
 * rigidbody velocity limit, a particle velocity cap, and optional size and count scaling tied to
 * collision speed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerCar_VFX
{
	public CrashableParticleVfxType VFX_Type;

	public ParticleSystem[] VFX;

	public float rigidbodyVelocityLimit;

	public float particlesMaxVelocity;

	public bool changeParticleSizeWithCollisionSpeed;

	public float maxParticleSizeWithCollision;

	public float minParticleSizeWithCollision;

	public bool changeParticleCountWIthCollisionSpeed;

	public int maxParticleCount;
}
