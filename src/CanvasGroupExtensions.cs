using DG.Tweening;
using UnityEngine;

public static class CanvasGroupExtensions
{
	/// <summary>
	/// Fades the group in over the duration, or at once without one, and lets it take input.
	/// </summary>
	public static Tweener Show(this CanvasGroup group, float? duration)
	{
		group.interactable = true;
		if (duration == null)
			group.alpha = 1f;
		return group.DOFade(1f, duration ?? 0f);
	}

	public static Tweener Hide(this CanvasGroup group, float? duration)
	{
		group.interactable = false;
		if (duration == null)
			group.alpha = 0f;
		return group.DOFade(0f, duration ?? 0f);
	}
}
