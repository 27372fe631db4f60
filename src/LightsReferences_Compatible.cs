/*
 * A serializable pair of day and night lights that the switcher uses for cars in place of its
 * settings asset.
 */
using System;
using UnityEngine;

[Serializable]
public class LightsReferences_Compatible
{
	public bool AllLightsIsSetUp()
    {
    	return day != null && night != null;
    }

	public Light[] GetLights(bool isSunrise = false)
	{
		lights = new[] { day, night };
		return lights;
	}

	public void ResetLights()
	{
		lights = null;
	}

	public Light day;

	public Light night;

	private Light[] lights;
}
