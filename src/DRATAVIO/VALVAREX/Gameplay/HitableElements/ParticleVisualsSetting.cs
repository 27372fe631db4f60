using UnityEngine;

namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	/// <summary>
	/// Serializable so Unity can edit the color and system inline.
	/// One emitter of a breakable prop: a hit gives it the direction, the car's damping and multipliers and
	/// the settings of the hit, and Emit bursts its particle system with them.
	/// </summary>
	[System.Serializable]
	public class ParticleVisualsSetting : MonoBehaviour
	{
		public Color particleColor;

		public ParticleSystem particleSystem;

		/// <summary>
		/// The hardest hit: an impact this big throws the particles at their highest speed.
		/// </summary>
		public static VisualsSetting HugeSetting = new VisualsSetting { maxParticleVelocity = 10f };

		public VisualsSetting settings = new VisualsSetting();

		public BreakablePropSoundConfiguration soundConfiguration;

		private Vector3 hit;

		private Vector3 damping;

		private Vector3 multipliers = Vector3.one;

		public void UpdateHit(Vector3 direction)
		{
			hit = direction;
		}

		public void UpdateDamping(float x, float y, float z)
		{
			damping = new Vector3(x, y, z);
		}

		public void UpdateMultipliers(float x, float y, float z)
		{
			multipliers = new Vector3(x, y, z);
		}

		/// <summary>
		/// The particles fly along the hit, scaled per axis by the multipliers, at the hit's speed; the damping
		/// limits each axis.
		/// </summary>
		public void Emit()
		{
			Vector3 velocity = Vector3.Scale(hit.normalized, multipliers) * settings.maxParticleVelocity;
			ParticleSystem.MainModule main = particleSystem.main;
			main.startColor = new ParticleSystem.MinMaxGradient(particleColor);
			ParticleSystem.VelocityOverLifetimeModule flight = particleSystem.velocityOverLifetime;
			flight.x = velocity.x;
			flight.y = velocity.y;
			flight.z = velocity.z;
			ParticleSystem.LimitVelocityOverLifetimeModule limit = particleSystem.limitVelocityOverLifetime;
			limit.limitX = damping.x;
			limit.limitY = damping.y;
			limit.limitZ = damping.z;
			particleSystem.Play();
		}

		public void Reset()
		{
			particleSystem.Stop();
			hit = Vector3.zero;
		}
	}
}
