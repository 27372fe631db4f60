using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class TopBarTitleSwap : MonoBehaviour {

    public TextMeshProUGUI labelA;
    public TextMeshProUGUI labelB;

    /// <summary>
    /// Does not use cycle or newTitle; the labels are left unchanged.
    /// </summary>
    public void ChangeTitle(int cycle, string newTitle)
    {
    }

}
