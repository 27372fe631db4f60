/*
 * Animates the top bar between states using DOTween tweeners on canvas groups and rect transforms.
 * AnimateTopbar kills every running tweener, then builds one of three sequences. None sets each
 * part with no delay, CrossFade fades the parts over crossfadeDuration, and FallDown drops the
 * bar, swaps its content, then brings it back. Title and back graphics come in A/B pairs: for
 * cycle 0 the A parts show and the B parts hide, for cycle 1 the reverse, so the incoming slot
 * fades in while the outgoing one fades out. The progress and store tweeners are played explicitly
 * after each sequence is built.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Its sole responsibility is to handle all state transitions of the Topbar.
/// </summary>
public class UITopbarSequences : MonoBehaviour
{
	private void Awake()
	{
		// Cached from this GameObject; FallDown moves and fades the whole bar through them.
		this.rectTransform = base.GetComponent<RectTransform>();
		this.canvasGroup = base.GetComponent<CanvasGroup>();
	}
	public void AnimateTopbar(TopbarSequenceType seqType, int cycle, bool showProgress, bool showStore, bool isSettings)
	{
		// Kill(false) stops each tween where it is without jumping to its end values, so a
		// sequence started mid-transition begins from the current alpha and position.
		this.topbarTitleATweener.Kill(false);
		this.topbarTitleATweener = null;
		this.topbarTitleBTweener.Kill(false);
		this.topbarTitleBTweener = null;
		this.topbarBackATweener.Kill(false);
		this.topbarBackATweener = null;
		this.topbarBackBTweener.Kill(false);
		this.topbarBackBTweener = null;
		this.topbarProgressTweener.Kill(false);
		this.topbarProgressTweener = null;
		this.topbarStoreTweener.Kill(false);
		this.topbarStoreTweener = null;
		this.rectTransformTweener.Kill(false);
		this.rectTransformTweener = null;
		this.canvasGroupTweener.Kill(false);
		this.canvasGroupTweener = null;
		this.topbarBackARectTweener.Kill(false);
		this.topbarBackARectTweener = null;
		this.topbarBackBRectTweener.Kill(false);
		this.topbarBackBRectTweener = null;
		this.topbarBackContainerTweener.Kill(false);
		this.topbarBackContainerTweener = null;
		switch (seqType)
		{
		case TopbarSequenceType.None:
		// Any unlisted sequence type falls through to None.
		default:
			this.None(cycle, showProgress, showStore);
			break;
		case TopbarSequenceType.CrossFade:
			this.CrossFade(cycle, showProgress, showStore);
			break;
		case TopbarSequenceType.FallDown:
			this.FallDown(cycle, showProgress, showStore, isSettings);
			break;
		}
		this.topbarProgressTweener.Play<Tweener>();
		this.topbarStoreTweener.Play<Tweener>();
	}
	private void None(int cycle, bool showProgress, bool showStore)
	{
		this.topbarProgressTweener = ((!showProgress) ? this.topbarProgress.Hide(null) : this.topbarProgress.Show(null)).SetDelay(0f);
		this.topbarStoreTweener = ((!showStore) ? this.topbarStore.Hide(null) : this.topbarStore.Show(null)).SetDelay(0f);
		this.topbarTitleATweener = ((cycle != 0) ? this.topbarTitleA.Hide(null) : this.topbarTitleA.Show(null)).SetDelay(0f);
		this.topbarTitleBTweener = ((cycle != 1) ? this.topbarTitleB.Hide(null) : this.topbarTitleB.Show(null)).SetDelay(0f);
		this.topbarBackATweener = ((cycle != 0) ? this.topbarBackA.Hide(null) : this.topbarBackA.Show(null)).SetDelay(0f);
		this.topbarBackBTweener = ((cycle != 1) ? this.topbarBackB.Hide(null) : this.topbarBackB.Show(null)).SetDelay(0f);
		// The back graphics return to their rest position at local zero over crossfadeDuration.
		this.topbarBackARectTweener = this.topbarBackARect.DOLocalMove(Vector3.zero, this.crossfadeDuration, false).SetDelay(0f).SetEase(Ease.OutQuad);
		this.topbarBackBRectTweener = this.topbarBackBRect.DOLocalMove(Vector3.zero, this.crossfadeDuration, false).SetDelay(0f).SetEase(Ease.OutQuad);
		this.topbarBackContainerTweener = this.topbarBackARect.DOLocalMove(Vector3.zero, this.crossfadeDuration, false).SetDelay(0f).SetEase(Ease.OutQuad);
	}
	private void CrossFade(int cycle, bool showProgress, bool showStore)
	{
		// CrossFade only fades; it leaves the back rects and container where they are.
		this.topbarProgressTweener = ((!showProgress) ? this.topbarProgress.Hide(new float?(this.crossfadeDuration)) : this.topbarProgress.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarStoreTweener = ((!showStore) ? this.topbarStore.Hide(new float?(this.crossfadeDuration)) : this.topbarStore.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarTitleATweener = ((cycle != 0) ? this.topbarTitleA.Hide(new float?(this.crossfadeDuration)) : this.topbarTitleA.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarTitleBTweener = ((cycle != 1) ? this.topbarTitleB.Hide(new float?(this.crossfadeDuration)) : this.topbarTitleB.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarBackATweener = ((cycle != 0) ? this.topbarBackA.Hide(new float?(this.crossfadeDuration)) : this.topbarBackA.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarBackBTweener = ((cycle != 1) ? this.topbarBackB.Hide(new float?(this.crossfadeDuration)) : this.topbarBackB.Show(new float?(this.crossfadeDuration))).SetDelay(0f).SetEase(Ease.InCubic);
	}
	private void FallDown(int cycle, bool showProgress, bool showStore, bool isSettings)
	{
		// num is the delay before the title and back fades. It defaults to 80% of the fall, so 0.5
		// s gives 0.4. It is 0 when the progress bar shows, and 0.4 s for settings, which wins
		// because it is checked last.
		float num = this.fallDownDuration * 0.8f;
		if (showProgress)
		{
			num = 0f;
		}
		if (isSettings)
		{
			num = 0.4f;
		}
		// The bar slides to fallDownYPosition; when that finishes, OnDissappearCompleted sets the
		// final content state.
		this.rectTransformTweener = this.rectTransform.DOLocalMoveY(this.fallDownYPosition, this.fallDownDuration, false).OnComplete(delegate
		{
			this.OnDissappearCompleted(cycle, showProgress, showStore, isSettings);
		});
		if (isSettings)
		{
			// For settings the back container rolls 90 degrees about X; otherwise it slides back
			// to local zero.
			this.topbarBackContainerTweener = this.topbarBackContainer.DORotate(new Vector3(90f, 0f, 0f), this.settingsRollDuration, RotateMode.Fast);
		}
		else
		{
			this.topbarBackContainerTweener = this.topbarBackContainer.DOLocalMove(Vector3.zero, this.fallDownDuration, false);
		}
		// Either way it waits 0.2 s past the fade delay, e.g. 0.4 + 0.2 = 0.6 s.
		this.topbarBackContainerTweener.SetDelay(num + 0.2f);
		// The delay equals the fall length, so fading out begins as the slide ends; its completion
		// starts OnFallDownCompleted.
		this.canvasGroupTweener = this.canvasGroup.DOFade(0f, this.fallDownDuration).SetDelay(this.fallDownDuration);
		this.canvasGroupTweener.OnComplete(delegate
		{
			this.OnFallDownCompleted(cycle);
		});
		// During the fall, parts fade over 70% of crossfadeDuration; progress and store start at
		// once, titles and back graphics after num.
		this.topbarProgressTweener = ((!showProgress) ? this.topbarProgress.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarProgress.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarStoreTweener = ((!showStore) ? this.topbarStore.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarStore.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarTitleATweener = ((cycle != 0) ? this.topbarTitleA.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarTitleA.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(num).SetEase(Ease.InCubic);
		this.topbarTitleBTweener = ((cycle != 1) ? this.topbarTitleB.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarTitleB.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(num).SetEase(Ease.InCubic);
		this.topbarBackATweener = ((cycle != 0) ? this.topbarBackA.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarBackA.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(num).SetEase(Ease.InCubic);
		this.topbarBackBTweener = ((cycle != 1) ? this.topbarBackB.Hide(new float?(this.crossfadeDuration * 0.7f)) : this.topbarBackB.Show(new float?(this.crossfadeDuration * 0.7f))).SetDelay(num).SetEase(Ease.InCubic);
	}
	private void OnDissappearCompleted(int cycle, bool showProgress, bool showStore, bool isSettings)
	{
		// The fields are rebound to these new tweeners, so the next AnimateTopbar kills these
		// rather than the ones FallDown built.
		this.topbarProgressTweener = ((!showProgress) ? this.topbarProgress.Hide(null) : this.topbarProgress.Show(null)).SetDelay(0f);
		this.topbarStoreTweener = ((!showStore) ? this.topbarStore.Hide(null) : this.topbarStore.Show(null)).SetDelay(0f);
		this.topbarTitleATweener = ((cycle != 0) ? this.topbarTitleA.Hide(null) : this.topbarTitleA.Show(null)).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarTitleBTweener = ((cycle != 1) ? this.topbarTitleB.Hide(null) : this.topbarTitleB.Show(null)).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarBackATweener = ((cycle != 0) ? this.topbarBackA.Hide(null) : this.topbarBackA.Show(null)).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarBackBTweener = ((cycle != 1) ? this.topbarBackB.Hide(null) : this.topbarBackB.Show(null)).SetDelay(0f).SetEase(Ease.InCubic);
		this.topbarProgressTweener.Play<Tweener>();
		this.topbarStoreTweener.Play<Tweener>();
		if (!isSettings)
		{
			// Outside settings, the back rects slide home after half of crossfadeDuration, e.g.
			// 0.2 s when it is 0.4.
			this.topbarBackARectTweener = this.topbarBackARect.DOLocalMove(Vector3.zero, this.crossfadeDuration, false).SetDelay(0.5f * this.crossfadeDuration).SetEase(Ease.OutQuad);
			this.topbarBackBRectTweener = this.topbarBackBRect.DOLocalMove(Vector3.zero, this.crossfadeDuration, false).SetDelay(0.5f * this.crossfadeDuration).SetEase(Ease.OutQuad);
			this.topbarBackARectTweener.Play<Tweener>();
			this.topbarBackBRectTweener.Play<Tweener>();
		}
	}
	private void OnFallDownCompleted(int cycle)
	{
		// Brings the bar back to y 0 and full alpha, both over fallDownDuration and started
		// together.
		this.rectTransformTweener = this.rectTransform.DOLocalMoveY(0f, this.fallDownDuration, false);
		this.canvasGroupTweener = this.canvasGroup.DOFade(1f, this.fallDownDuration).SetDelay(0f);
		this.rectTransformTweener.Play<Tweener>();
		this.canvasGroupTweener.Play<Tweener>();
	}
	public CanvasGroup topbarTitleA;
	public CanvasGroup topbarTitleB;
	private Tweener topbarTitleATweener;
	private Tweener topbarTitleBTweener;
	public CanvasGroup topbarBackA;
	public CanvasGroup topbarBackB;
	private Tweener topbarBackATweener;
	private Tweener topbarBackBTweener;
	public RectTransform topbarBackARect;
	public RectTransform topbarBackBRect;
	private Tweener topbarBackARectTweener;
	private Tweener topbarBackBRectTweener;
	public RectTransform topbarBackContainer;
	private Tweener topbarBackContainerTweener;
	public CanvasGroup topbarProgress;
	public CanvasGroup topbarStore;
	private Tweener topbarProgressTweener;
	private Tweener topbarStoreTweener;
	/// <summary>
	/// Length of the None slides and the CrossFade fades; FallDown fades use 70% of it.
	/// </summary>
	public float crossfadeDuration;
	public float fallDownYPosition;
	/// <summary>
	/// Used for the drop, the fade-out delay, the fade-out itself and the return.
	/// </summary>
	public float fallDownDuration;
	public float settingsRollDuration;
	private RectTransform rectTransform;
	private CanvasGroup canvasGroup;
	private Tweener rectTransformTweener;
	private Tweener canvasGroupTweener;
}
