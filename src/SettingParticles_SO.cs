using UnityEngine;

/// <summary>
/// Settings of the car's bodywork particles.
/// </summary>
public class SettingParticles_SO : ScriptableObject
{
	/// <summary>
	/// Alpha of the bodywork particles by the car's speed (m/s).
	/// </summary>
	public AnimationCurve ColorBodywork_Alpha;
}
