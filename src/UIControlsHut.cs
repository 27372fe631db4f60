using UnityEngine;

/// <summary>
/// Owns the set of control icons and keeps exactly the chosen one highlighted.
/// </summary>
public class UIControlsHut : MonoBehaviour
{
	private void Awake()
	{
		if (this.controls == null)
		{
			// Includes inactive children so hidden icons still follow the selection.
			this.controls = base.GetComponentsInChildren<UIControl>(true);
		}
	}

	/// <summary>
	/// The chosen control is kept in the player record.
	/// </summary>
	public void SelectControl(ControlType control)
	{
		ManagerDAO.Instance.PlayerInfo.controlType = control;
		ManagerDAO.Instance.SavePlayerInfo();
		foreach (UIControl uicontrol in this.controls)
		{
			// Each icon is faded by whether it matches, so a type with no icon leaves all dimmed.
			uicontrol.FadeImage(uicontrol.control == control);
		}
	}

	public UIControl[] controls;
}
