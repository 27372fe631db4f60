using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// The entry points' shared prompt on their 3D canvas: its lines of text, faded in or out.
/// </summary>
public class UIEntryPointCanvasHelper : MonoBehaviour
{
	/// <summary>
	/// The prompt's texts, by their localization key.
	/// </summary>
	public class Announce
	{
		private readonly string key;

		public Announce(string key)
		{
			this.key = key;
		}

		public string Value
		{
			get { return LocalizationManager.GetTranslation(this.key); }
		}
	}

	public static class Announces
	{
		public static readonly Announce separator = new Announce("ENTRY_POINT_SEPARATOR");

		public static readonly Announce welcome = new Announce("ENTRY_POINT_WELCOME");
	}

	public TextMeshProUGUI lbPrompt;

	public CanvasGroup canvasGroup;

	public float fadeTime = 0.3f;

	public void SetEntryPointPrompt(List<string> lines)
	{
		this.lbPrompt.text = string.Join("\n", lines);
	}

	/// <summary>
	/// A negative state fades the prompt out, any other in; at once unless animated.
	/// </summary>
	public void SetFadeState(int state, bool animated)
	{
		float alpha = state < 0 ? 0f : 1f;
		if (animated)
			this.canvasGroup.DOFade(alpha, this.fadeTime);
		else
			this.canvasGroup.alpha = alpha;
	}
}
