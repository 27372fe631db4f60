using UnityEngine;

public static class MathHelpers
{
	/// <summary>
	/// The number of the lowest layer a mask holds (0 for an empty mask).
	/// </summary>
	public static int LayerNumberFromMask(LayerMask mask)
	{
		int layer = 0;
		while (layer < 31 && (mask.value & (1 << layer)) == 0)
			layer++;
		return mask.value == 0 ? 0 : layer;
	}
}
