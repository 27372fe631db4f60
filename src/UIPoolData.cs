using System;
using UnityEngine;

// Token: 0x02000292 RID: 658
[Serializable]
public struct UIPoolData<T> where T : MonoBehaviour
{
	// Token: 0x04001087 RID: 4231
	public string poolName;

	// Token: 0x04001088 RID: 4232
	public T prefab;

	// Token: 0x04001089 RID: 4233
	public int count;
}
