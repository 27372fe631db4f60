using UnityEngine;

public static class ColorGenerator
{
	/// <summary>
	/// The colour opposite on the hue wheel, with the same saturation and brightness; the alpha is
	/// kept or made opaque.
	/// </summary>
	public static Color GetComplementaryColor(Color color, bool keepAlpha)
	{
		float sum = Mathf.Max(color.r, Mathf.Max(color.g, color.b)) + Mathf.Min(color.r, Mathf.Min(color.g, color.b));
		return new Color(sum - color.r, sum - color.g, sum - color.b, keepAlpha ? color.a : 1f);
	}
}
