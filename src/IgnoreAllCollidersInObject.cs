using UnityEngine;


/// <summary>
/// On Awake, every collider under myObject stops colliding with every collider under targetObject.
/// </summary>
public class IgnoreAllCollidersInObject : MonoBehaviour
{
	public GameObject myObject;

	public GameObject targetObject;

	private Collider[] myColliders;
	private Collider[] otherObjectColliders;

	// Use this for initialization
	void Initialize ()
	{
		myColliders = myObject.GetComponentsInChildren<Collider>();
		otherObjectColliders = targetObject.GetComponentsInChildren<Collider>();
	}
	
	private void Awake()
	{
		Initialize();
		foreach (Collider mine in myColliders)
		{
			foreach (Collider other in otherObjectColliders)
			{
				Physics.IgnoreCollision(mine, other);
			}
		}
	}
}
