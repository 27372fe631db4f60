using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Scene singleton that queues toasts per placement and, within a placement, per priority, showing
/// at most one toast per placement at a time.
/// </summary>
public class AdvancedToastsManager : WELDALOR.SceneSingleton<AdvancedToastsManager>
{
    
    public enum ToastPlacement
    {
        CarProgress
    }
    
    public enum ToastPriority
    {
        UnlockComplete,
        UnlockProgress
    }
    
    private Canvas canvas;
    
    private List<global::AdvancedToast> toasts;
    
    /// <summary>
    /// Pending toasts keyed first by placement, then by priority; each priority holds its own
    /// queue.
    /// </summary>
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, Dictionary<global::AdvancedToastsManager.ToastPriority, CustomQueue<global::AdvancedToast.ToastData>>> pendingToasts;
    
    /// <summary>
    /// The toast currently shown for each placement; a placement with no entry is free to show the
    /// next one.
    /// </summary>
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, global::AdvancedToast.ToastData> currentToastsByPlacement;
    
    /// <summary>
    /// Per placement, a flag paired with a float, both kept for the delay that runs after a toast
    /// finishes.
    /// </summary>
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, global::System.Tuple<bool, float>> delayTimers;
    
    private Canvas topCanvas;

    protected override void Awake()
    {
    }

    private void Initialize()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// With no parent given, the optional argument arrives as null.
    /// </summary>
    public void ShowToast(global::AdvancedToast.ToastData data, [global::System.Runtime.InteropServices.Optional()] global::UnityEngine.Transform parent)
    {
    }

    public void ShowToastOnTop(global::AdvancedToast.ToastData data)
    {
    }

    public void BlockAllToastsInput()
    {
    }

    public void UnlockAllToastsInput()
    {
    }

    private void OnToastFinished(global::AdvancedToast.ToastData toastData)
    {
    }

    private void OnAfterToastFinishedDelay(global::AdvancedToastsManager.ToastPlacement placement)
    {
    }

    /// <summary>
    /// Picks the next pending toast for a placement, going through priorities in a set order.
    /// </summary>
    private global::AdvancedToast.ToastData GetNextToastByPriority(global::AdvancedToastsManager.ToastPlacement placement)
    {
        return default(global::AdvancedToast.ToastData);
    }

    private global::AdvancedToast GetToast(global::System.Type toastType, global::UnityEngine.Transform parent)
    {
        return default(global::AdvancedToast);
    }

    private Canvas GetTopCanvas()
    {
        return default(Canvas);
    }

    private void Update()
    {
    }
}
