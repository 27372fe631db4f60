/*
 * Takes a pop-up through SetUp, PreShow, PostShow, PreHide and PostHide, each of which hands the
 * pop-up to a callback. SetUp and the Pre steps call overridable Configure methods, which by
 * default invoke the callback at once. PostShow and PostHide first play the custom AimSequence,
 * else the DefaultSequencesNavPopUp, and keep the callback in a field. FinishInSequence or
 * FinishOutSequence later passes that callback to ConfigurePostShow or ConfigurePostHide.
 * Subclasses override the Configure methods to add work and may invoke the callback later.
 */
using System;
using DG.Tweening;
using UnityEngine;

public abstract partial class NavPopUp : global::NavPanel
{
    
    public global::AimSequence inSequence;
    
    public global::AimSequence outSequence;
    
    public global::DefaultSequencesNavPopUp defaultSequences;
    
    public global::System.Action OnCloseCallback;
    
    private global::System.Action<global::NavPopUp> postShowCallback;
    
    private global::System.Action<global::NavPopUp> postHideCallback;

    /// <summary>
    /// A callback a subclass keeps to call later, when its own flow has ended.
    /// </summary>
    protected global::System.Action<global::NavPopUp> callback;

    protected override void Awake()
    {
        base.Awake();
        if (defaultSequences == null)
            defaultSequences = GetComponent<DefaultSequencesNavPopUp>();
    }

    protected virtual void Start()
    {
    }

    protected virtual void ReconfigureSequence()
    {
    }

    public void SetUp(global::System.Action<global::NavPopUp> callback)
    {
        ConfigurePopUp(callback);
    }

    public void PreShow(global::System.Action<global::NavPopUp> callback)
    {
        ConfigurePreShow(callback);
    }

    /// <summary>
    /// Plays the in sequence (or the default one); ConfigurePostShow runs when it has finished.
    /// </summary>
    public void PostShow(global::System.Action<global::NavPopUp> callback)
    {
        // Stored instead of passed because the completion handlers take no arguments; a second
        // PostShow before completion replaces the stored callback.
        postShowCallback = callback;
        // The custom sequence comes first, then the default one; with neither, FinishInSequence
        // runs synchronously inside this call.
        if (inSequence != null)
            inSequence.Play().OnComplete(FinishInSequence);
        else if (defaultSequences != null)
        {
            defaultSequences.SetDefaultInComplete(FinishInSequence);
            defaultSequences.PlayInSequence();
        }
        else
            FinishInSequence();
    }

    public void PreHide(global::System.Action<global::NavPopUp> callback)
    {
        ConfigurePreHide(callback);
    }

    public void PostHide(global::System.Action<global::NavPopUp> callback)
    {
        postHideCallback = callback;
        // Same order as PostShow: custom out sequence, then the default one, else finished at
        // once.
        if (outSequence != null)
            outSequence.Play().OnComplete(FinishOutSequence);
        else if (defaultSequences != null)
        {
            defaultSequences.SetDefaultOutComplete(FinishOutSequence);
            defaultSequences.PlayOutSequence();
        }
        else
            FinishOutSequence();
    }

    public virtual void ConfigurePopUp(global::System.Action<global::NavPopUp> callback)
    {
        // An override must still invoke callback at some point, or the caller's flow stops here.
        callback?.Invoke(this);
    }

    public virtual void ConfigurePreShow(global::System.Action<global::NavPopUp> callback)
    {
        callback?.Invoke(this);
    }

    public virtual void ConfigurePostShow(global::System.Action<global::NavPopUp> callback)
    {
        callback?.Invoke(this);
    }

    public virtual void FinishInSequence()
    {
        ConfigurePostShow(postShowCallback);
    }

    public virtual void ConfigurePreHide(global::System.Action<global::NavPopUp> callback)
    {
        callback?.Invoke(this);
    }

    public virtual void ConfigurePostHide(global::System.Action<global::NavPopUp> callback)
    {
        callback?.Invoke(this);
    }

    public virtual void FinishOutSequence()
    {
        ConfigurePostHide(postHideCallback);
    }

    public virtual void ClosePopup()
    {
        UINavigationManager.Instance.CloseLastPopUp();
    }

    protected void LogButtonClickEvent(GameObject button)
    {
        // Falls back to the word "button" when no object is passed.
        Debug.Log(GetType().Name + ": " + (button != null ? button.name : "button") + " clicked");
    }
}
