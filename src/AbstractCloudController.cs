using System;
using UnityEngine;

public abstract class AbstractCloudController : MonoBehaviour
{
    public string savedFileName = "savedProgress";

    protected CloudManager cloudManager;
    private Action actionAfterSave;
    private bool pendingActionAfterSave;
    private bool paused;
    private bool _hasStarted;

    public abstract void SaveGame(byte[] strCloudData, TimeSpan playedTime);

    public abstract void ReadData();

    public abstract string GetUserID();

    public virtual void Init(CloudManager cloudManager)
    {
        this.cloudManager = cloudManager;
    }

    public void SetActionAfterSave(System.Action actionAfterSave)
    {
        this.actionAfterSave = actionAfterSave;
    }

    /// <summary>
    /// Clears the pending flag after invoking, so Update runs the action once per pending request.
    /// </summary>
    protected void InvokeActionAfterSave()
    {
        this.actionAfterSave.SafeInvoke();
        this.pendingActionAfterSave = false;
    }

    private void Start()
    {
        this._hasStarted = true;
    }

    private void Update()
    {
        // Deferred while the app is paused, so the callback runs on the first frame after
        // resuming.
        if (this.pendingActionAfterSave && this.paused == false)
        {
            this.InvokeActionAfterSave();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        // Tracks the pause state that Update checks.
        this.paused = pause;
    }
}
