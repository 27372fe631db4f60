/*
 * Gives the attached Rigidbody an impulse along direction whenever the chosen key is pressed.
 */
using UnityEngine;

namespace EVP
{
	[RequireComponent(typeof(Rigidbody))]
	public class RigidbodyImpulse : MonoBehaviour
	{
		private void OnEnable()
		{
			this.m_rigidbody = base.GetComponent<Rigidbody>();
		}

		private void Update()
		{
			if (Input.GetKeyDown(this.key))
			{
				// Speed changes by velocity over mass; a zero direction normalizes to zero, so
				// nothing moves.
				this.m_rigidbody.AddForce(this.velocity * this.direction.normalized, ForceMode.Impulse);
			}
		}

		public float velocity = 1f;

		public Vector3 direction;

		public KeyCode key = KeyCode.Space;

		private Rigidbody m_rigidbody;
	}
}
