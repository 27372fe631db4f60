using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

// Token: 0x020002B8 RID: 696
[RequireComponent(typeof(TSTrafficSpawnerController))]
public class TSMainManager : MonoBehaviour
{
	// Token: 0x040011A2 RID: 4514
	[SerializeField]
	[XmlArray]
	[XmlArrayItem]
	public TSLaneInfo[] lanes;

	// Token: 0x040011A3 RID: 4515
	public int menuSelection;

	// Token: 0x040011A4 RID: 4516
	public int laneMenuSelection;

	// Token: 0x040011A5 RID: 4517
	public int connectionsMenuSelection;

	// Token: 0x040011A6 RID: 4518
	public int settingsMenuSelection;

	// Token: 0x040011A7 RID: 4519
	public float visualLinesWidth;

	// Token: 0x040011A8 RID: 4520
	public float resolution;

	// Token: 0x040011A9 RID: 4521
	public float resolutionConnectors;

	// Token: 0x040011AA RID: 4522
	public float laneCurveSpeedMultiplier;

	// Token: 0x040011AB RID: 4523
	public float connectorsCurveSpeedMultiplier;

	// Token: 0x040011AC RID: 4524
	public TSLaneInfo.VehicleType defaultVehicleType;

	// Token: 0x040011AD RID: 4525
	public bool junctionsProcessed;

	// Token: 0x040011AE RID: 4526
	[SerializeField]
	public List<TSMainManager.VehicleTypePresets> vehicleTypePresets;

	// Token: 0x040011AF RID: 4527
	public float scaleFactor;

	// Token: 0x020005C6 RID: 1478
	[Serializable]
	public class VehicleTypePresets
	{
		// Token: 0x040022C4 RID: 8900
		public TSLaneInfo.VehicleType vehicleType;

		// Token: 0x040022C5 RID: 8901
		public string name;
	}
}
