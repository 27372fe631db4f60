/*
 * Base for navigation panels. Awake gathers the canvas, raycasters, masks, tweeners and layout
 * controllers under the object, including inactive ones, and the Toggle methods switch each group
 * on or off together. ToggleCanvas hides or shows the panel through these switches, while
 * ToggleRaycast controls input on its own. Only components present at Awake are affected.
 * ResetLayouts turns layouts off for one frame, turns them back on, forces a rebuild and then
 * calls back.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(NavPanelManager))]
public abstract class NavPanel : global::UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// IsShowed treats every value except Disabled as shown, so HasPopUpOnTop also counts as shown.
    /// </summary>
    public enum NavPanelState
    {
        Disabled = 0,
        Showed = 4,
        HasPopUpOnTop = 5
    }
    
    private bool backButtonAllowed;
    
    [global::UnityEngine.SerializeField()]
    [global::UnityEngine.HideInInspector()]
    protected global::UnityEngine.Canvas canvas;
    
    [global::UnityEngine.SerializeField()]
    [global::UnityEngine.HideInInspector()]
    private global::UnityEngine.UI.GraphicRaycaster[] raycasters;
    
    [global::UnityEngine.SerializeField()]
    [global::UnityEngine.HideInInspector()]
    private global::UnityEngine.UI.RectMask2D[] masks;
    
    private global::AimUIFX_Tween[] tweeners;
    
    private global::UnityEngine.UI.ILayoutController[] layouts;
    
    [global::UnityEngine.HideInInspector()]
    public global::NavPanel.NavPanelState navPanelState;
    
    public global::System.Collections.Generic.List<global::AimSequence> childSequences;

    public void SetbackButtonAllowed(bool _value)
    {
        backButtonAllowed = _value;
    }

    public bool GetbackButtonAllowed()
    {
        return backButtonAllowed;
    }

    protected virtual void Awake()
    {
        canvas = GetComponent<Canvas>();
        raycasters = GetComponentsInChildren<GraphicRaycaster>(true);
        masks = GetComponentsInChildren<RectMask2D>(true);
        tweeners = GetComponentsInChildren<AimUIFX_Tween>(true);
        layouts = GetComponentsInChildren<ILayoutController>(true);
    }

    private void Start()
    {
    }

    public virtual bool IsShowed()
    {
        return navPanelState != NavPanelState.Disabled;
    }

    public void ToggleTweeners(bool toggle)
    {
        foreach (AimUIFX_Tween tweener in tweeners)
            tweener.PauseResumeAnimation(!toggle);
    }

    public void ToggleLayouts(bool toggle)
    {
        foreach (ILayoutController layout in layouts)
            ((Behaviour)layout).enabled = toggle;
    }

    public void ToggleMasks(bool toggle)
    {
        foreach (RectMask2D mask in masks)
            mask.enabled = toggle;
    }

    /// <summary>
    /// A hidden panel keeps its object active: only its canvas and what runs under it stop.
    /// </summary>
    public virtual void ToggleCanvas(bool toggle)
    {
        if (canvas != null)
            canvas.enabled = toggle;
        ToggleTweeners(toggle);
        ToggleLayouts(toggle);
        ToggleMasks(toggle);
    }

    public void ToggleRaycast(bool toggle)
    {
        foreach (GraphicRaycaster raycaster in raycasters)
            raycaster.enabled = toggle;
    }

    public void ResetLayouts([global::System.Runtime.InteropServices.Optional()] global::System.Action OnLayoutReset)
    {
        // The coroutine runs on this component, so if the object is deactivated before the frame
        // passes, it stops and the callback never runs.
        StartCoroutine(ResetLayoutCoroutine(OnLayoutReset));
    }

    private global::System.Collections.IEnumerator ResetLayoutCoroutine([global::System.Runtime.InteropServices.Optional()] global::System.Action OnLayoutReset)
    {
        ToggleLayouts(false);
        // Waiting one frame lets the disabled state take effect before the layouts return; the
        // forced rebuild then lays out the whole panel at once instead of waiting for the next
        // canvas update.
        yield return null;
        ToggleLayouts(true);
        LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
        OnLayoutReset?.Invoke();
    }

    public void PauseAllChildSequences()
    {
        if (childSequences == null)
            return;
        foreach (AimSequence sequence in childSequences)
            sequence.Pause();
    }
}
