/*
 * Sends a UINavigationManager.Back call whenever the attached Button is clicked, hooked in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class GoToBackButton : MonoBehaviour
{
    private Button button;

    private void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(GoToScreen);
    }

    private void GoToScreen()
    {
        UINavigationManager.Instance.Back();
    }
}
