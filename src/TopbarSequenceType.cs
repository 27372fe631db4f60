// Token: 0x02000207 RID: 519
public enum TopbarSequenceType
{
	// Token: 0x04000D42 RID: 3394
	None,
	// Token: 0x04000D43 RID: 3395
	CrossFade,
	// Token: 0x04000D44 RID: 3396
	FallDown
}
