using System;

// Token: 0x02000196 RID: 406
[Serializable]
public class Vanity
{
	// Token: 0x04000A8C RID: 2700
	public int paint_price;
}
