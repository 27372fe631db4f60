/// <summary>
/// Takes its fields from FrontFlareLight and overrides both of its virtual hooks.
/// </summary>
public class BrakeLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
		// The brake flare follows the brake, not the front lights.
	}

	protected override void Update()
	{
		shouldEnable = carStatus.IsBraking();
		base.Update();
	}
}
