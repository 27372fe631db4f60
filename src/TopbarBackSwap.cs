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
    /// Does nothing; the icons and sprites are never assigned here.
    /// </summary>
    public void ChangeBackButtonSprite(int cycle, UITopbar.TopLeftButtonState backState)
    {    
    }
}
