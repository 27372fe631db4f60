using TMPro;
using UnityEngine;

// Token: 0x020000D3 RID: 211
public class UIHudSeries : MonoBehaviour
{
	// Token: 0x0400057B RID: 1403
	public Canvas canvas;

	// Token: 0x0400057C RID: 1404
	public TextMeshProUGUI lbTimer;
}
