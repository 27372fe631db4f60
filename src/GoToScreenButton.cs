using NavigationScreen;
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
        // The stored text is parsed to a ScreenType at click time, so the string must match an
        // enum member name exactly.
        NavigationScreensUI.instance.GoToScreen(ReflectionUtility.GetEnum<ScreenType>(screenType_readOnly));
    }
}
