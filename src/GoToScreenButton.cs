using System;
using UnityEngine;
using UnityEngine.UI;
public class GoToScreenButton : MonoBehaviour
{
    /// <summary>
    /// Only this string is used for navigation; the hidden choice fields are not read by the shown
    /// code.
    /// </summary>
    [SerializeField]
    public string screenType_readOnly;

    [HideInInspector]
    [SerializeField]
    public int _choiceIndex;

    [HideInInspector]
    [SerializeField]
    public string[] _choices;

    private void Start()
    {
        Button component = GetComponent<Button>();
        component.onClick.AddListener(GoToScreen);
    }

    private void GoToScreen()
    {
        // The stored text names the screen's class, looked up at click time, so it must match the
        // class name exactly.
        UINavigationManager.Instance.ShowScreen(Type.GetType(screenType_readOnly));
    }
}
