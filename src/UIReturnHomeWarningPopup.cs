/*
 * A confirmation popup: Yes runs the callback set beforehand, if any, and then closes.
 */
using System;
using UnityEngine;

public class UIReturnHomeWarningPopup : NavPopUp
{
	public void SetUpYesButtonCallBack(Action action)
	{
		this.action = action;
	}

	public void YesButton()
	{
		if (this.action != null)
		{
			this.action();
		}
		this.ClosePopup();
	}

	public UIReturnHomeWarningPopup()
	{
	}

	private Action action;
}
