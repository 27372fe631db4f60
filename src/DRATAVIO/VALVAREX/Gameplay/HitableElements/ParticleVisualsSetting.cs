using UnityEngine;

namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	/// <summary>
	/// Serializable so Unity can edit the color and system inline.
	/// </summary>
	[System.Serializable]
	public class ParticleVisualsSetting
	{
		public Color particleColor;

		public ParticleSystem particleSystem;
	}
}
