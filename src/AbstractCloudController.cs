using System;
using System.Text;
using MelraVia;
using MelraVia.Cloud;
using UnityEngine;

public abstract class AbstractCloudController : MonoBehaviour
{
    public string savedFileName = "savedProgress";

    protected CloudManager cloudManager;
    private Action actionAfterSave;
    private bool pendingActionAfterSave;
    private bool paused;
    private bool _hasStarted;
    private bool _isSaveData;
    public bool isReadData;
    public bool resolveConflictCallbackCalled;

    /// <summary>
    /// Set true when a save has finished (or was skipped): the action after save is then due.
    /// </summary>
    public bool isSaveData
    {
        get { return this._isSaveData; }
        set
        {
            this._isSaveData = value;
            this.pendingActionAfterSave |= value;
        }
    }

    public abstract void SaveGame(byte[] strCloudData, TimeSpan playedTime);

    public abstract void ReadData();

    public abstract string GetUserID();

    public virtual void Init(CloudManager cloudManager)
    {
        this.cloudManager = cloudManager;
    }

    /// <summary>
    /// The saved game the cloud's bytes hold, or null when they hold none.
    /// </summary>
    public CloudGameModel ParseAsModel(byte[] data)
    {
        if (data == null || data.Length == 0)
            return null;
        try
        {
            return JsonUtility.FromJson<CloudGameModel>(Encoding.UTF8.GetString(data));
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    public CloudDataSection ConvertToCloudSection()
    {
        return this.cloudManager.ConvertToCloudSection();
    }

    /// <summary>
    /// The cloud copy replaces the local game; the read is then done.
    /// </summary>
    public void UpdateGameData(CloudGameModel model)
    {
        this.cloudManager.UpdateGameData(model);
        this.isReadData = true;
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
