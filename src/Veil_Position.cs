// Token: 0x020002A4 RID: 676
public enum Veil_Position
{
	// Token: 0x040010E6 RID: 4326
	none,
	// Token: 0x040010E7 RID: 4327
	front,
	// Token: 0x040010E8 RID: 4328
	back
}
