using UnityEngine;

public class AIM_TireSmoke : MonoBehaviour
{
	[Header("References")]
	public EVP.VehicleController _vehicleController;

	/// <summary>
	/// Field initializers only seed newly added components. Scenes and prefabs keep their saved
	/// inspector values, so changing these defaults leaves existing instances unchanged.
	/// </summary>
	public float maxLifetime = 6f;

	public float timeBetweenParticles = 0.1f;

	public float minParticleSize = 0.5f;

	public float maxParticleSize = 10f;

	public float maxParticleAlpha = 0.5f;

	/// <summary>
	/// Range limits only the inspector slider. Values assigned from code are not clamped to 0 to 1.
	/// </summary>
	[Range(0f, 1f)]
	public float tireVelocityRatio = 0.3f;

	[Header("Skid & Slip")]
	public float minTimeSkidingForSmoke = 1f;

	public float maxTimeSkidingForSmoke = 4f;

	public float minSlipForSmoke = 0.35f;

	public float maxSlipForSmoke = 0.75f;

	public float minAngleForLateralSliping = 15f;

	public Vector3 smokeParticlePositionOffset = new Vector3(0f, 0.2f, -0.5f);

	public WheelSmokeParticleState[] particleState;

	private Vector3 position;

	public ParticleSystem m_particles;

	public ParticleSystem m_particles_Smoke;

	public ParticleSystem m_particles_Mud;

	public ParticleSystem m_particles_Water;

	public ParticleSystem m_particles_Ice;
	public ParticleSystem m_particles_Sand;
	public ParticleSystem m_particles_Snow;

	private ParticleSystem.EmitParams m_emitParams;

	private ParticleSystem.Particle m_particle;

	private bool isEmitting;

	private void OnEnable()
	{
	}

	public void Initialize_TireSmoke(EVP.VehicleController vehicleController)
	{
	}

	public void Deinitialize_TireSmoke()
	{
	}

	private void Update()
	{
	}

	private void CheckWheels_V2()
	{
	}

	/// <summary>
	/// The position parameter hides the position field here, so write this.position to reach the
	/// field.
	/// </summary>
	public float EmitParticle_V2(Vector3 position, Vector3 wheelVelocity, float skidValue, float densityValue, int particleCount)
	{
		return default(float);
	}

	public void SetParticle(AIM_TerrainsBehaviour.TerrainType type)
	{
	}
}
