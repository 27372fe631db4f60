using UnityEngine;

/// <summary>
/// Shared screen helpers.
/// </summary>
public static class ScreenUtils
{
	/// <summary>
	/// Shows or hides the contents with the in or out sequence (at once when instant); hidden
	/// contents take no input.
	/// </summary>
	public static void SwitchVisibilityHorizontalSequence(bool visible, bool instant, CanvasGroup contents, AimSequence inSequence, AimSequence outSequence)
	{
		contents.interactable = visible;
		contents.blocksRaycasts = visible;
		AimSequence sequence = visible ? inSequence : outSequence;
		if (sequence != null)
			sequence.PlayForward(true, instant);
		else
			contents.alpha = visible ? 1f : 0f;
	}
}
