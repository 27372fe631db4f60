using System;

// Token: 0x0200018F RID: 399
[Serializable]
public class ToastsQuery
{
	// Token: 0x04000A76 RID: 2678
	public ToastsIF[] toasts;
}
