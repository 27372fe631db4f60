using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A full-screen cover: a hard transition fades it in and runs the action once the screen is
/// covered; a soft transition fades it out and then calls back.
/// </summary>
public class UIFade : Singleton<UIFade>
{
	public CanvasGroup cover;

	public void DoHardTransition(float time, Action onCovered, float delay, bool blockInput)
	{
		cover.blocksRaycasts = blockInput;
		cover.DOFade(1f, time).SetDelay(delay).OnComplete(() => onCovered?.Invoke());
	}

	public void DoSoftTransition(float time, Action onUncovered)
	{
		cover.DOFade(0f, time).OnComplete(() =>
		{
			cover.blocksRaycasts = false;
			onUncovered?.Invoke();
		});
	}
}
