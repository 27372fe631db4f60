using System;

// Token: 0x0200017D RID: 381
[Serializable]
public class ToastsIF
{
	// Token: 0x04000A1C RID: 2588
	public float progress_toast_duration_not_completed;

	// Token: 0x04000A1D RID: 2589
	public float progress_toast_duration_completed;

	// Token: 0x04000A1E RID: 2590
	public float progress_toast_wait_interval;
}
