/*
 * Shows toasts one at a time per placement, taking each one from per-placement, per-priority
 * queues. ShowToast enqueues the data and starts a toast at once only when its placement is idle.
 * The finish callback frees the placement and starts a wait, which Update counts down before the
 * next toast is taken. Toast components under the manager form a pool: an inactive one of the
 * requested type is reused, otherwise one is cloned and added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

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
    /// Initialize gives every placement and priority pair a queue, so these nested lookups never
    /// miss a key.
    /// </summary>
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, Dictionary<global::AdvancedToastsManager.ToastPriority, CustomQueue<global::AdvancedToast.ToastData>>> pendingToasts;
    
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, global::AdvancedToast.ToastData> currentToastsByPlacement;
    
    /// <summary>
    /// A placement has an entry here only during the wait after a toast, with Item2 holding the
    /// seconds left. A placement absent both here and from currentToastsByPlacement is idle.
    /// </summary>
    private Dictionary<global::AdvancedToastsManager.ToastPlacement, global::System.Tuple<bool, float>> delayTimers;
    
    private Canvas topCanvas;

    /// <summary>
    /// The wait after each toast and the toasts' durations, from Resources/ToastsQuery.json.
    /// </summary>
    private ToastsIF timers;

    protected override void Awake()
    {
        base.Awake();
        Initialize();
    }

    private void Initialize()
    {
        canvas = GetComponent<Canvas>();
        toasts = new List<global::AdvancedToast>(GetComponentsInChildren<global::AdvancedToast>(true));
        // Deactivated because GetToast treats an inactive toast as free.
        foreach (global::AdvancedToast toast in toasts)
            toast.gameObject.SetActive(false);
        pendingToasts = new Dictionary<ToastPlacement, Dictionary<ToastPriority, CustomQueue<global::AdvancedToast.ToastData>>>();
        foreach (ToastPlacement placement in Enum.GetValues(typeof(ToastPlacement)))
        {
            pendingToasts[placement] = new Dictionary<ToastPriority, CustomQueue<global::AdvancedToast.ToastData>>();
            foreach (ToastPriority priority in Enum.GetValues(typeof(ToastPriority)))
                pendingToasts[placement][priority] = new CustomQueue<global::AdvancedToast.ToastData>(4);
        }
        currentToastsByPlacement = new Dictionary<ToastPlacement, global::AdvancedToast.ToastData>();
        delayTimers = new Dictionary<ToastPlacement, global::System.Tuple<bool, float>>();
        TextAsset query = Resources.Load<TextAsset>(nameof(ToastsQuery));
        // Only the first entry of the resource's list is used; without the resource a default
        // ToastsIF applies.
        timers = query != null ? JsonUtility.FromJson<ToastsQuery>(query.text).toasts[0] : new ToastsIF();
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void ShowToast(global::AdvancedToast.ToastData data, [global::System.Runtime.InteropServices.Optional()] global::UnityEngine.Transform parent)
    {
        data.parent = parent;
        pendingToasts[data.placement][data.priority].Enqueue(data);
        // Otherwise the data waits in its queue until the current wait ends.
        if (!currentToastsByPlacement.ContainsKey(data.placement) && !delayTimers.ContainsKey(data.placement))
            OnAfterToastFinishedDelay(data.placement);
    }

    public void ShowToastOnTop(global::AdvancedToast.ToastData data)
    {
        ShowToast(data, GetTopCanvas().transform);
    }

    public void BlockAllToastsInput()
    {
        foreach (global::AdvancedToast toast in toasts)
            foreach (CanvasGroup group in toast.GetComponentsInChildren<CanvasGroup>(true))
                group.interactable = false;
    }

    public void UnlockAllToastsInput()
    {
        foreach (global::AdvancedToast toast in toasts)
            foreach (CanvasGroup group in toast.GetComponentsInChildren<CanvasGroup>(true))
                group.interactable = true;
    }

    private void OnToastFinished(global::AdvancedToast.ToastData toastData)
    {
        currentToastsByPlacement.Remove(toastData.placement);
        delayTimers[toastData.placement] = global::System.Tuple.Create(true, timers.progress_toast_wait_interval);
    }

    private void OnAfterToastFinishedDelay(global::AdvancedToastsManager.ToastPlacement placement)
    {
        // If nothing is queued the placement is left idle, so the next ShowToast starts at once.
        delayTimers.Remove(placement);
        global::AdvancedToast.ToastData next = GetNextToastByPriority(placement);
        if (next == null)
            return;
        global::AdvancedToast toast = GetToast(next.toastType, next.parent);
        // Recorded before Show so that a finish callback raised during Show removes this entry
        // instead of being overwritten by it.
        currentToastsByPlacement[placement] = next;
        toast.Show(next, OnToastFinished);
    }

    private global::AdvancedToast.ToastData GetNextToastByPriority(global::AdvancedToastsManager.ToastPlacement placement)
    {
        // Enum.GetValues is ordered by value, so UnlockComplete queues are drained before
        // UnlockProgress ones.
        foreach (ToastPriority priority in Enum.GetValues(typeof(ToastPriority)))
            if (pendingToasts[placement][priority].Count > 0)
                return pendingToasts[placement][priority].Dequeue();
        return null;
    }

    /// <summary>
    /// A toast of the type that is not showing, or a copy of one that is.
    /// </summary>
    private global::AdvancedToast GetToast(global::System.Type toastType, global::UnityEngine.Transform parent)
    {
        global::AdvancedToast toast = toasts.Find(t => t.GetType() == toastType && !t.gameObject.activeSelf);
        if (toast == null)
        {
            // The type must match exactly, and the clone's source may be a toast that is showing.
            toast = Instantiate(toasts.Find(t => t.GetType() == toastType));
            toasts.Add(toast);
        }
        // With no parent the toast goes back under the manager; passing false keeps its local
        // layout.
        toast.transform.SetParent(parent != null ? parent : transform, false);
        return toast;
    }

    /// <summary>
    /// A canvas drawn over every other, made on first use.
    /// </summary>
    private Canvas GetTopCanvas()
    {
        if (topCanvas == null)
        {
            topCanvas = new GameObject("TopToastsCanvas").AddComponent<Canvas>();
            // 32767, the field's highest value.
            topCanvas.sortingOrder = short.MaxValue;
            topCanvas.transform.SetParent(transform, false);
        }
        return topCanvas;
    }

    private void Update()
    {
        // The keys are copied because the loop both reassigns and removes dictionary entries.
        foreach (ToastPlacement placement in new List<ToastPlacement>(delayTimers.Keys))
        {
            global::System.Tuple<bool, float> timer = delayTimers[placement];
            // Example: a 0.5 s wait with 0.2 s frames leaves 0.3, then 0.1, then −0.1, so the next
            // toast is shown on the third frame.
            float left = timer.Item2 - Time.deltaTime;
            if (left > 0f)
                delayTimers[placement] = global::System.Tuple.Create(timer.Item1, left);
            else
                OnAfterToastFinishedDelay(placement);
        }
    }
}
