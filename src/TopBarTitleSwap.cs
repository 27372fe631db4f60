using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class TopBarTitleSwap : MonoBehaviour {

    public TextMeshProUGUI labelA;
    public TextMeshProUGUI labelB;
    public string Text { get; private set; }

    /// <summary>
    /// Writes the title into the label of the cycle's slot (A for 0, B for 1), the one the top bar
    /// fades in.
    /// </summary>
    public void ChangeTitle(int cycle, string newTitle)
    {
        (cycle == 0 ? labelA : labelB).text = Text = newTitle;
    }

}
