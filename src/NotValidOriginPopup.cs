/*
 * Quits the application when the popup's exit button is pressed.
 */
using UnityEngine;

public class NotValidOriginPopup : MonoBehaviour
{
	public void Pressed_Exit()
	{
		Application.Quit();
	}
}
