using System;
using UnityEngine;

// Token: 0x02000212 RID: 530
[Serializable]
public class UILanguage
{
	// Token: 0x04000D7A RID: 3450
	public Sprite spFlag;

	// Token: 0x04000D7B RID: 3451
	public LocalizationManager.Language language;
}
