/// <summary>
/// Takes its fields from FrontFlareLight and overrides both of its virtual hooks.
/// </summary>
public class BrakeLight : FrontFlareLight
{
	public override void OnFrontLightsChanged(bool state)
	{
	}

	protected override void Update()
	{
	}
}
