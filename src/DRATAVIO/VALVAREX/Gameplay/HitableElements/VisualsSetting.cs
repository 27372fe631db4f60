namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	/// <summary>
	/// What a hit sets on a prop's emitter.
	/// </summary>
	[System.Serializable]
	public class VisualsSetting
	{
		public float maxParticleVelocity;
	}
}
