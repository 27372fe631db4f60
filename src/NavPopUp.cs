using System;
using UnityEngine;

/// <summary>
/// Pop-up panel with in and out sequences and callbacks before and after it shows and hides.
/// </summary>
public abstract class NavPopUp : global::NavPanel
{
    
    public global::AimSequence inSequence;
    
    public global::AimSequence outSequence;
    
    /// <summary>
    /// Fallback animations used by pop-ups that have no custom sequences.
    /// </summary>
    public global::DefaultSequencesNavPopUp defaultSequences;
    
    /// <summary>
    /// Public delegate field, so any holder can replace or clear it.
    /// </summary>
    public global::System.Action OnCloseCallback;
    
    /// <summary>
    /// Kept for calling once the in sequence has finished.
    /// </summary>
    private global::System.Action<global::NavPopUp> postShowCallback;
    
    /// <summary>
    /// Kept for calling once the out sequence has finished.
    /// </summary>
    private global::System.Action<global::NavPopUp> postHideCallback;

    protected override void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void ReconfigureSequence()
    {
    }

    /// <summary>
    /// The public methods below each pair with a virtual Configure method that subclasses override.
    /// </summary>
    public void SetUp(global::System.Action<global::NavPopUp> callback)
    {
    }

    public void PreShow(global::System.Action<global::NavPopUp> callback)
    {
    }

    public void PostShow(global::System.Action<global::NavPopUp> callback)
    {
    }

    public void PreHide(global::System.Action<global::NavPopUp> callback)
    {
    }

    public void PostHide(global::System.Action<global::NavPopUp> callback)
    {
    }

    public virtual void ConfigurePopUp(global::System.Action<global::NavPopUp> callback)
    {
    }

    public virtual void ConfigurePreShow(global::System.Action<global::NavPopUp> callback)
    {
    }

    public virtual void ConfigurePostShow(global::System.Action<global::NavPopUp> callback)
    {
    }

    /// <summary>
    /// Marks the end of the in animation; the point where the stored post-show callback belongs.
    /// </summary>
    public virtual void FinishInSequence()
    {
    }

    public virtual void ConfigurePreHide(global::System.Action<global::NavPopUp> callback)
    {
    }

    public virtual void ConfigurePostHide(global::System.Action<global::NavPopUp> callback)
    {
    }

    /// <summary>
    /// Marks the end of the out animation; the point where the stored post-hide callback belongs.
    /// </summary>
    public virtual void FinishOutSequence()
    {
    }

    public virtual void ClosePopup()
    {
    }
}
