/*
 * Builds and plays a pop-up's DOTween show and hide transitions. Hiding fades the group out and
 * drops the panel one panel-height below its local origin with an InCubic ease. Each Play call
 * kills the opposite sequence and rebuilds its own, so starting one direction interrupts the
 * other. The callbacks given through SetDefaultInComplete and SetDefaultOutComplete run when the
 * rebuilt sequence completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class DefaultSequencesNavPopUp : global::UnityEngine.MonoBehaviour
{
    
    public global::UnityEngine.CanvasGroup popUpGroup;
    
    public global::UnityEngine.RectTransform panelTransform;
    
    public float transitionDuration;
    
    private global::DG.Tweening.Sequence defaultInSequence;
    
    private global::DG.Tweening.Sequence defaultOutSequence;

    private global::System.Action inComplete;

    private global::System.Action outComplete;

    private void Awake()
    {
        if (popUpGroup == null)
            popUpGroup = GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Fades the group in while the panel rises from below to its place.
    /// </summary>
    private void SetupDefaultInSequence()
    {
        // The previous sequence is killed so that two show tweens never drive the same properties.
        defaultInSequence.Kill();
        defaultInSequence = DOTween.Sequence();
        if (popUpGroup != null)
        {
            // Alpha and position are reset at build time, so a show starts from hidden even in the
            // middle of a hide.
            popUpGroup.alpha = 0f;
            defaultInSequence.Insert(0f, popUpGroup.DOFade(1f, transitionDuration));
        }
        if (panelTransform != null)
        {
            panelTransform.localPosition = new Vector3(0f, -panelTransform.rect.height, 0f);
            defaultInSequence.Insert(0f, panelTransform.DOLocalMove(Vector3.zero, transitionDuration).SetEase(Ease.OutQuad));
        }
        // With neither target set the sequence would be empty; the interval makes it still last
        // transitionDuration before the callback runs.
        defaultInSequence.AppendInterval(popUpGroup == null && panelTransform == null ? transitionDuration : 0f);
        defaultInSequence.OnComplete(() => inComplete?.Invoke());
    }

    private void SetupDefaultOutSequence()
    {
        defaultOutSequence.Kill();
        defaultOutSequence = DOTween.Sequence();
        if (popUpGroup != null)
            defaultOutSequence.Insert(0f, popUpGroup.DOFade(0f, transitionDuration));
        if (panelTransform != null)
            defaultOutSequence.Insert(0f, panelTransform.DOLocalMove(new Vector3(0f, -panelTransform.rect.height, 0f), transitionDuration).SetEase(Ease.InCubic));
        defaultOutSequence.AppendInterval(popUpGroup == null && panelTransform == null ? transitionDuration : 0f);
        defaultOutSequence.OnComplete(() => outComplete?.Invoke());
    }

    public void SetDefaultInComplete(global::System.Action callback)
    {
        inComplete = callback;
    }

    public void SetDefaultOutComplete(global::System.Action callback)
    {
        outComplete = callback;
    }

    public bool IsInSequencePlaying()
    {
        return defaultInSequence.IsPlaying();
    }

    public bool IsOutSequencePlaying()
    {
        return defaultOutSequence.IsPlaying();
    }

    public void PlayInSequence()
    {
        // Killing a sequence does not fire its OnComplete, so an interrupted hide never calls
        // outComplete.
        defaultOutSequence.Kill();
        SetupDefaultInSequence();
    }

    public void PlayOutSequence()
    {
        defaultInSequence.Kill();
        SetupDefaultOutSequence();
    }
}
