using UnityEngine;

// Token: 0x020001F2 RID: 498
public class UICheatsBtnImage : MonoBehaviour
{
	// Token: 0x04000CA5 RID: 3237
	public UICheatsBtnImage.CheatsImage cheatsImageType;

	// Token: 0x02000586 RID: 1414
	public enum CheatsImage
	{
		// Token: 0x040021C4 RID: 8644
		Player,
		// Token: 0x040021C5 RID: 8645
		BluePrints,
		// Token: 0x040021C6 RID: 8646
		Challenges
	}
}
