using System;

// Token: 0x0200017E RID: 382
[Serializable]
public class VanityIF
{
	// Token: 0x04000A1F RID: 2591
	public int paint_price;
}
