/*
 * Serializable sound settings for a breakable prop: a clip, min-max volume and pitch pairs, and a
 * maximum speed.
 */
using UnityEngine;

namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	[System.Serializable]
	public class BreakablePropSoundConfiguration
	{
		public AudioClip clip;

		public Vector2 MinMaxVolume;

		public Vector2 MinMaxPitch;

		public float maxSpeed;
	}
}
