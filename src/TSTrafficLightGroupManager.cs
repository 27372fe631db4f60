using UnityEngine;

// Token: 0x020002C3 RID: 707
public class TSTrafficLightGroupManager : MonoBehaviour
{
	// Token: 0x040012A9 RID: 4777
	public float greenLightTime;

	// Token: 0x040012AA RID: 4778
	public float yellowLightTime;
}
