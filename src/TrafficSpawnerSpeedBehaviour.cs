using UnityEngine;

// Token: 0x020002CA RID: 714
public class TrafficSpawnerSpeedBehaviour : MonoBehaviour
{
	// Token: 0x0400131A RID: 4890
	public TSTrafficSpawner trafficSpawner;

	// Token: 0x0400131B RID: 4891
	public Transform trafficSpawnerPivot;
}
