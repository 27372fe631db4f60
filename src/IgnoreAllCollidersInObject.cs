using UnityEngine;


/// <summary>
/// Collects colliders under both objects, but only when Initialize runs; Awake does nothing, so the
/// arrays stay null until then.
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
	}
}
