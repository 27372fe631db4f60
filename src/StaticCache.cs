using UnityEngine;

/// <summary>
/// Objects kept for the whole run: the canvas group of a canvas that outlives scene loads, made on
/// first use.
/// </summary>
public static class StaticCache
{
	static CanvasGroup nonDestroyableCanvasGroup;

	public static CanvasGroup NonDestroyableCanvasGroup
	{
		get
		{
			if (nonDestroyableCanvasGroup == null)
			{
				GameObject canvas = new GameObject("NonDestroyableCanvas", typeof(Canvas), typeof(CanvasGroup));
				Object.DontDestroyOnLoad(canvas);
				nonDestroyableCanvasGroup = canvas.GetComponent<CanvasGroup>();
			}
			return nonDestroyableCanvasGroup;
		}
	}
}
