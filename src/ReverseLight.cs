/// <summary>
/// Overrides the same two hooks as BrakeLight.
/// </summary>
public class ReverseLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
		// The reverse flare follows the gear, not the front lights.
	}

	protected override void Update()
	{
		shouldEnable = carStatus.IsReversing();
		base.Update();
	}
}
