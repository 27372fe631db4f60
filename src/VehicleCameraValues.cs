using UnityEngine;

// Token: 0x0200029F RID: 671
public class VehicleCameraValues : MonoBehaviour
{
	// Token: 0x040010DA RID: 4314
	public Rigidbody targetRigidbody;

	// Token: 0x040010DB RID: 4315
	public float distance;

	// Token: 0x040010DC RID: 4316
	public float height;

	// Token: 0x040010DD RID: 4317
	public float xAngle;
}
