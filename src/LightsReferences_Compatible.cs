using System;
using UnityEngine;

/// <summary>
/// Serializable so it can be edited in the inspector as a nested field of another component.
/// </summary>
[Serializable]
public class LightsReferences_Compatible
{
	public bool AllLightsIsSetUp()
    {
        return false;
    }

	public Light[] GetLights(bool isSunrise = false)
	{
		return null;
	}

	public void ResetLights()
	{
	}

	/// <summary>
	/// Day and night light references; both are kept on the object with the private lights array.
	/// </summary>
	public Light day;

	public Light night;

	private Light[] lights;
}
