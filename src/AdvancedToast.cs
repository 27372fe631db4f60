using System;
using UnityEngine;

/// <summary>
/// A toast that AdvancedToastsManager shows with its data, one per placement at a time; it tells the
/// manager when it has hidden, so the next one can follow.
/// </summary>
public class AdvancedToast : MonoBehaviour
{
    /// <summary>
    /// What to show, where and how urgently; toastType is the AdvancedToast class that shows it and
    /// parent, when set, the transform it shows under.
    /// </summary>
    public class ToastData
    {
        public Type toastType;

        public AdvancedToastsManager.ToastPlacement placement;

        public AdvancedToastsManager.ToastPriority priority;

        public Transform parent;
    }

    private ToastData data;

    private Action<ToastData> onFinished;

    private void Awake()
    {
        PostAwake();
    }

    protected virtual void PostAwake()
    {
    }

    public void Show(ToastData data, Action<ToastData> onFinished)
    {
        this.data = data;
        this.onFinished = onFinished;
        gameObject.SetActive(true);
        PreShow(data);
        PostShow(data);
    }

    protected virtual void PreShow(ToastData data)
    {
    }

    protected virtual void PostShow(ToastData data)
    {
    }

    protected virtual void Hide()
    {
        gameObject.SetActive(false);
        Action<ToastData> finished = onFinished;
        onFinished = null;
        finished?.Invoke(data);
    }

    protected virtual void Update()
    {
    }
}
