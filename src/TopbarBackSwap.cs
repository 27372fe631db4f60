using UnityEngine;
using UnityEngine.UI;
using WELDALOR;

public class TopbarBackSwap : MonoBehaviour {

    public Image backIconA;
    public Image backIconB;
    [SerializeField] private Sprite settingsSprite;
    [SerializeField] private Sprite homeSprite;
    [SerializeField] private Sprite backSprite;

    /// <summary>
    /// Puts the state's sprite on the icon of the cycle's slot (A for 0, B for 1).
    /// </summary>
    public void ChangeBackButtonSprite(int cycle, UITopbar.TopLeftButtonState backState)
    {
        Sprite sprite = backState == UITopbar.TopLeftButtonState.SETTINGS ? settingsSprite : backState == UITopbar.TopLeftButtonState.HOME ? homeSprite : backSprite;
        (cycle == 0 ? backIconA : backIconB).sprite = sprite;
    }
}
