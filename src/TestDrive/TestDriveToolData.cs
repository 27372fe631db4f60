using System;
using System.Collections.Generic;
using UnityEngine;

namespace TestDrive
{
	/// <summary>
	/// A recorded drive: one step per physics step.
	/// </summary>
	public class TestDriveToolData : ScriptableObject
	{
		public List<InputData> inputSteps = new List<InputData>();
	}

	/// <summary>
	/// One step of a drive: the input (buttons as 1 or 0) and the car's pose.
	/// </summary>
	[Serializable]
	public class InputData
	{
		public float accelerate;
		public float steering;
		public int handbrake;
		public int nitrusFire;
		public float posVec_x, posVec_y, posVec_z;
		public float eulerAnglesVec_x, eulerAnglesVec_y, eulerAnglesVec_z;
		public float forwardVec_x, forwardVec_y, forwardVec_z;
	}
}
