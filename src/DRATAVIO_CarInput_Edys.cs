using UnityEngine;

/// <summary>
/// The player car's input in its keyboard form, as the test drive tool plays recorded steps into
/// it: the vertical and horizontal axes and the space key become the car's accelerate, steer and
/// handbrake.
/// </summary>
public class DRATAVIO_CarInput_Edys : AIM_CarInput
{
	public float verticalValue;

	public float horizontalValue;

	public bool spaceValue;

	private void Update()
	{
		accelerate = verticalValue;
		steer = horizontalValue;
		handbrake = spaceValue;
	}
}
