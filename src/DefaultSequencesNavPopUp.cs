using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Fallback fade and slide sequences for pop-ups that have no custom in or out sequence of their
/// own.
/// </summary>
public class DefaultSequencesNavPopUp : global::UnityEngine.MonoBehaviour
{
    
    public global::UnityEngine.CanvasGroup popUpGroup;
    
    public global::UnityEngine.RectTransform panelTransform;
    
    /// <summary>
    /// Length in seconds shared by both default sequences.
    /// </summary>
    public float transitionDuration;
    
    private global::DG.Tweening.Sequence defaultInSequence;
    
    private global::DG.Tweening.Sequence defaultOutSequence;

    private void Awake()
    {
    }

    private void SetupDefaultInSequence()
    {
    }

    private void SetupDefaultOutSequence()
    {
    }

    /// <summary>
    /// Sets the action run when the default in sequence completes.
    /// </summary>
    public void SetDefaultInComplete(global::System.Action callback)
    {
    }

    public void SetDefaultOutComplete(global::System.Action callback)
    {
    }

    public bool IsInSequencePlaying()
    {
        return default(bool);
    }

    public bool IsOutSequencePlaying()
    {
        return default(bool);
    }

    public void PlayInSequence()
    {
    }

    public void PlayOutSequence()
    {
    }
}
