/*
 * Raises an impact sound event for a prop at most once. The first trigger entry plays
 * soundConfiguration if the entering collider has a Rigidbody, and any first entry, whether it
 * played or not, mutes later ones until Reset clears the flag.
 */
namespace DRATAVIO.VALVAREX.Gameplay.HitableElements
{
	using UnityEngine;

	/* 	
	   Script that handle the sound of the collider detection!
	*/
	public class DRATAVIO_SoundBreakableObject : MonoBehaviour
	{
		#region Variables
		public BreakablePropSoundConfiguration soundConfiguration;

		private bool noSound = false;
		#endregion

		#region Unity Callbacks
		void OnEnable()
		{
		}
		void Start()
		{
			noSound = false;
		}
		#endregion

		#region Methods
		//Collision with a GameObject    
		void OnTriggerEnter(Collider other)
		{
			if (!noSound)
			{
				//Extract the Rigidbody
				Rigidbody otherRigidBody = other.GetComponent<Rigidbody>();
				if (soundConfiguration != null && otherRigidBody != null)
				{
					DRATAVIO_SoundEventHandler.RaiseBreakablePropPlayImpactSoundFX(soundConfiguration);
					Debug.Log("Sound played for: " + other.name);
				}
			}
			noSound = true;
		}

		public void Reset()
		{
			noSound = false;
		}
		#endregion
	}
}
