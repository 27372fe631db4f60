/*
 * Shows and hides visualContent by tweening its horizontal scale between 0 and 1 while fading a
 * CanvasGroup's alpha. Each call pauses the previous tween before starting its own.
 */
using DG.Tweening;
using UnityEngine;

public class UIGenericItem : MonoBehaviour
{
	public RectTransform visualContent;

	private float duration;

	private Ease ease;

	private CanvasGroup canvasGroup;

	private Tween tween;

	private void Awake()
	{
		// Awake adds the CanvasGroup, so Show and Hide only work after Awake has run.
		this.canvasGroup = this.visualContent.gameObject.AddComponent<CanvasGroup>();
	}

	public void Show(bool anim, float delay = 0f)
	{
		this.tween.Pause<Tween>();
		if (anim)
		{
			this.visualContent.gameObject.SetActive(true);
			this.visualContent.transform.localScale = new Vector3(0f, 1f, 1f);
			this.canvasGroup.alpha = 0f;
			this.tween = this.visualContent.DOScale(new Vector3(1f, 1f, 1f), this.duration).SetEase(this.ease);
			float alpha = 1f;
			this.tween.onUpdate = delegate()
			{
				if (this.canvasGroup.alpha < 1f)
				{
					// Each update adds deltaTime/duration, so the alpha reaches 1 after about one
					// duration, in step with the scale.
					this.canvasGroup.alpha += alpha * Time.deltaTime / this.duration;
				}
			};
			this.tween.Play<Tween>().SetDelay(delay);
			return;
		}
		this.visualContent.gameObject.SetActive(true);
		this.visualContent.transform.localScale = new Vector3(1f, 1f, 1f);
		this.canvasGroup.alpha = 1f;
	}

	public void Hide()
	{
		this.tween.Pause<Tween>();
		float alpha = 1f;
		// The object is deactivated only when the shrink completes, so it stays visible while it
		// fades.
		this.tween = this.visualContent.DOScale(new Vector3(0f, 1f, 1f), this.duration).SetEase(this.ease).OnComplete(delegate
		{
			this.visualContent.gameObject.SetActive(false);
		});
		this.tween.onUpdate = delegate()
		{
			if (this.canvasGroup.alpha > 0f)
			{
				this.canvasGroup.alpha -= alpha * Time.deltaTime / this.duration;
			}
		};
		this.tween.Play<Tween>();
	}
}
