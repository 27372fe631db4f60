using System;
using TMPro;

/// <summary>
/// A pop-up of plain text: a title, a message, an OK button and a close button.
/// </summary>
public class WallOfTextScreen : NavPopUp {
	public TextMeshProUGUI lbTitle;

	public TextMeshProUGUI lbMessage;

	private Action onOk;

	private Action onClose;

	/// <summary>
	/// Shows the title and message; OK runs onOk and close runs onClose, each after the pop-up closes.
	/// </summary>
	public void DisplayPopUp(string title, string message, Action onOk, Action onClose) {
		this.lbTitle.text = title;
		this.lbMessage.text = message;
		this.onOk = onOk;
		this.onClose = onClose;
		UINavigationManager.Instance.ShowPopUp(this);
	}

	public void OkButton() {
		ClosePopup();
		onOk?.Invoke();
	}

	public void CloseButton() {
		ClosePopup();
		onClose?.Invoke();
	}
}
