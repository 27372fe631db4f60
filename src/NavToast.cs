using System.Collections;
using UnityEngine;

/// <summary>
/// Transient panel; timeToClose is the delay in seconds used for its auto-close.
/// </summary>
public abstract class NavToast : NavPanel {
	private IEnumerator WaitToClose_Routine;
	private WaitForSeconds waitForSeconds;
	public float timeToClose;
	/// <summary>
	/// Hidden serialized fields keep the chosen screen type and choice index across inspector
	/// sessions.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	public string screenType_readOnly;
	[SerializeField]
	[HideInInspector]
	public int _choiceIndex;
	[SerializeField]
	[HideInInspector]
	public string[] _choices;
	private bool restore_canvasState;
	protected abstract void OnScreenShowed();
	protected abstract void OnScreenHidden();
	protected virtual void ConfigurePreShow() {
	}
	protected virtual void ConfigurePostShow() {
	}
}
