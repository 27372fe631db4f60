/// <summary>
/// Overrides the same two hooks as BrakeLight.
/// </summary>
public class ReverseLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
	}

	protected override void Update()
	{
	}
}
