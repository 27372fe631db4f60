/*
 * The last instance to run Awake is held statically, so static callers can play prop impacts
 * through its single AudioSource.
 */
namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	using System;
	using UnityEngine;

	/*
		The play scene's prop events: tells the props of each car put in the scene, and plays a breakable prop's
		impact sound on its source, at a volume and pitch picked within the prop's ranges.
	*/
	public class DRATAVIO_SoundEventHandler : MonoBehaviour
	{
		public static Action<Transform> onCarWasInstantiated;

		public AudioSource impactSource;

		private static DRATAVIO_SoundEventHandler instance;

		private void Awake()
		{
			instance = this;
		}

		public static void RaiseBreakablePropPlayImpactSoundFX(BreakablePropSoundConfiguration sound)
		{
			// Calls made before any instance has awoken are ignored.
			if (instance == null)
				return;
			// Pitch is set on the shared source, so it also applies to one-shots that are still
			// playing.
			instance.impactSource.pitch = UnityEngine.Random.Range(sound.MinMaxPitch.x, sound.MinMaxPitch.y);
			instance.impactSource.PlayOneShot(sound.clip, UnityEngine.Random.Range(sound.MinMaxVolume.x, sound.MinMaxVolume.y));
		}
	}
}
