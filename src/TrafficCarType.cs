// Token: 0x020002AE RID: 686
public enum TrafficCarType
{
	// Token: 0x0400115C RID: 4444
	berlina,
	// Token: 0x0400115D RID: 4445
	pickup,
	// Token: 0x0400115E RID: 4446
	ban,
	// Token: 0x0400115F RID: 4447
	suv,
	// Token: 0x04001160 RID: 4448
	truck,
	// Token: 0x04001161 RID: 4449
	bus,
	SimplePhysicsCar,
	PrecisionPhysics
}
